/*
 * Callback contract that receives one item's progress data plus an untyped caller-supplied
 * parameter.
 */
namespace AlnoZa.YouTubeUploader
{
    public interface IUploadProgressDetailsReceiver
    {
        void UpdateProgressDetails(ProgressData itemProgressData, object parameter);
    }
}
