/*
 * An exception whose message always starts with a fixed base text; the third constructor appends
 * the caller's message after a colon and a space.
 */
using System;

namespace FendeDor.Security.Exceptions
{
    public class SecureConnectionFailedException : Exception
    {
        const string BaseMessage = "Non è stato possibile stabilire una connessione sicura";

        public SecureConnectionFailedException()
            : base(BaseMessage)
        {
        }

        public SecureConnectionFailedException(Exception inner)
            : base(BaseMessage, inner)
        {
        }

        public SecureConnectionFailedException(string message, Exception inner)
            : base(BaseMessage + ": " + message, inner)
        {
        }
    }
}
