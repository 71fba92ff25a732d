using System;

namespace fenlarix.shared.CustomExceptions
{
    /// <summary>
    /// The backend could not be reached; callers fall back to the stored data.
    /// </summary>
    public class NoInternetConnectionException : Exception
    {
        public NoInternetConnectionException(string message) : base(message)
        {
        }

        public NoInternetConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
