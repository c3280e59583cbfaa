/*
 * Defines an exception that carries an error code for failures while adding a file, fixed at
 * construction and read back through a read-only property.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlnoZa.AppFxApi
{
    public class FileAdditionException : Exception
    {
        private EErrorCode _errorCode;

        #region -- Public members --

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileAdditionException(EErrorCode errorCode)
            : base()
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// The message is copied from innerException, which must not be null because its Message is
        /// read before the base constructor runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileAdditionException(EErrorCode errorCode, Exception innerException)
            : base(innerException.Message, innerException)
        {
            _errorCode = errorCode;
        }

        public EErrorCode ErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _errorCode; }
        }

        public enum EErrorCode
        {
            /// <summary>
            /// Members after kSuccess take the values 1 to 4 in order.
            /// </summary>
            kSuccess = 0,
            kUnknownError,
            kMMOpenError,
            kFileAlreadyExists,
            kInvalidName,
        }

        #endregion
    }
}
