using System;

namespace fenlarix.shared.CustomExceptions
{
    /// <summary>
    /// The backend refused the user's credentials (HTTP 401).
    /// </summary>
    public class InvalidCredentialException : Exception
    {
        public InvalidCredentialException(string message) : base(message)
        {
        }
    }
}
