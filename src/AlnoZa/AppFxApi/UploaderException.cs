/*
 * Application exception that pairs its message with an integer code the caller supplies.
 */
using System;

namespace AlnoZa.AppFxApi {
    public class UploaderException : ApplicationException {
        public int Code;
        public UploaderException(int code, string message) : base(message) {
            Code = code;
        }
    }
}
