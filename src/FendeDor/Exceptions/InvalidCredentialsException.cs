/*
 * Exception for rejected credentials; every constructor starts the message with a fixed base text,
 * and the detailed one appends ": " and the given message.
 */
using System;

namespace FendeDor.Exceptions
{
	public class InvalidCredentialsException : Exception
	{
		private const string BaseMessage = "Credenziali non valide";

		public InvalidCredentialsException() : base(BaseMessage) { }

		public InvalidCredentialsException(Exception inner) : base(BaseMessage, inner) { }

		public InvalidCredentialsException(string message, Exception inner)
			: base(BaseMessage + ": " + message, inner) { }
	}
}
