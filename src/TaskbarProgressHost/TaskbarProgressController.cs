/*
 * Provides an ITaskbarManager implementation whose constructor and progress methods have empty
 * bodies, so calling them stores or changes nothing.
 */
namespace TaskbarProgressHost
{
    using AlnoZa.AppFxApi;
    using AlnoZa.Utils;
    using System.Windows.Forms;

    internal class TaskbarProgressController : ITaskbarManager
    {
        public TaskbarProgressController()
        {
        }

        public void SetProgressState(UIProgressState state)
        {
            
        }

        /// <summary>
        /// Neither argument is read, so any completed and total pair, including zero or negative
        /// values, is accepted.
        /// </summary>
        public void SetProgressValue(int completed, int total)
        {
            
        }
    }
}
