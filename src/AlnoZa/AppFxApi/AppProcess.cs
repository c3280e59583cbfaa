/*
 * Defines an exception that pairs an integer code with its message, and a contract for loading
 * properties from a path.
 */
using AlnoZa.ProcessApi;

namespace AlnoZa.AppFxApi
{
    #region MediaConvertionException

    public class MediaConvertionException : System.ApplicationException
    {
        public int Code;
        public MediaConvertionException(int code, string message)
            : base(message)
        {
            Code = code;
        }
    }

    #endregion

    #region IPropsLoader

    public interface IPropsLoader
    {
        /// <summary>
        /// Returns nothing, so any loaded values can reach the caller only through propMan.
        /// </summary>
        void Load(IPropMan propMan, string path);
    }

    #endregion
}
