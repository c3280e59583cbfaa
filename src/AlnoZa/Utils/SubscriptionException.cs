/*
 * Defines an exception that carries a numeric error code alongside an optional message, plus a
 * nested class of named code constants. Callers throw it with one of those constants and read the
 * code back through ErrorCode. The constants are grouped by range: single digits and low teens for
 * license file and registration data, the hundreds for missing or wrong activation inputs, 200 for
 * hardware id lookup, the thousands for encryption and HTTP transport, the two-thousands for
 * registration server replies, and the three-thousands for handling the response and saving the
 * license file.
 */
using System;
using System.Security.Cryptography;


using System.Net.Sockets;


using AlnoZa.EnceladusUtils;

namespace AlnoZa.Utils
{
    public class SubscriptionException : Exception
    {
        /// <summary>
        /// With no message argument, the base Exception supplies its default message text.
        /// </summary>
        public SubscriptionException(uint errorCode) { m_uiErrorCode = errorCode; }
        public SubscriptionException(uint errorCode, string errorMessage) : base(errorMessage) { m_uiErrorCode = errorCode; }

        /// <summary>
        /// Abstract with a protected constructor, so it cannot be created directly and serves only
        /// as a holder of constants, though a class can still derive from it.
        /// </summary>
        public abstract class ErrorCodes
        {
            /// <summary>
            /// Zero is Success, so code 0 signals no error even when carried by this exception.
            /// </summary>
            public const uint Success = 0;
            public const uint UnknownError = 1;
            public const uint InternalError = 2;
            public const uint LicenseFileNameNotDefined = 3;
            public const uint LicenseFileNotFound = 4;
            public const uint OpenLicenseFileFailed = 5;
            public const uint ReadLicenseFileFailed = 6;
            public const uint DecryptLicenseFileFailed = 7;
            public const uint InvalidLicenseData = 8;
            public const uint EmptyLicenseFile = 9;
            public const uint LicenseHasExpired = 10;
            public const uint ThisMachineIsNotRegistered = 11;
            public const uint InvalidRegistrationData = 12;
            public const uint ApplicationLicensePathNotDefined = 13;

            public const uint NotDefinedSubscriptionKey = 100;
            public const uint WrongActivationKey = 101;
            public const uint RegServerAddressNotDefined = 102;
            public const uint ActivationDataNotDefined = 103;
            public const uint HardwareIdNotDefined = 104;

            public const uint GetHardwareIdFailed = 200;

            public const uint EncryptDataToSendFailed = 1000;
            public const uint CreateHttpConnectionFailed = 1001;
            public const uint ReadHttpResponseFailed = 1002;

            public const uint RegServerRefusedRegistration = 2000;
            public const uint RegServerEmptyResponse = 2001;
            public const uint RegServerReceivedDocumentDecryptionFailed = 2002;
            public const uint RegServerActivationStateNotDefined = 2003;
            public const uint RegServerEmptyHardwareId = 2004;

            public const uint DecryptHardwareIdFromResponseFailed = 3000;
            public const uint EncryptDocumentFromResponseFailed = 3001;

            public const uint SaveLicenseFileFailed = 3003;

            protected ErrorCodes() { }
        }

        /// <summary>
        /// Only the constructors set this value and there is no setter, so the code stays fixed for
        /// the exception's lifetime.
        /// </summary>
        public uint ErrorCode { get { return m_uiErrorCode; } }

        private uint m_uiErrorCode;
    }
}
