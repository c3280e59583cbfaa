/*
 * Holds the outcome of a product registration attempt: a success flag, a numeric error code and an
 * error message. All three are set once by the constructor and then only read through get-only
 * properties, since nothing in the class writes the fields again.
 */
namespace AlnoZa.Utils
{
    public class ProductRegistrationStatus
    {
        /// <summary>
        /// The values are stored as given, and nothing checks that the flag agrees with the code or
        /// message.
        /// </summary>
        public ProductRegistrationStatus(bool isRegistrationSuccess, uint errorCode, string errorMessage) 
        {
            m_bIsRegistrationSuccess = isRegistrationSuccess;
            m_uiErrorCode = errorCode;

            m_strErrorMessage = errorMessage;
        }

        #region Properties

        public bool IsRegistrationSuccess
        {
            get
            {
                return m_bIsRegistrationSuccess;
            }
        }

        public uint ErrorCode
        {
            get
            {
                return m_uiErrorCode;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_strErrorMessage;
            }
        }
        #endregion

        #region Member variables

        private bool             m_bIsRegistrationSuccess;
        private uint             m_uiErrorCode;
        private string          m_strErrorMessage;
        #endregion
    }
}
