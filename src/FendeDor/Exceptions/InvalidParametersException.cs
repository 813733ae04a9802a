/*
 * Exception for invalid parameters; every constructor starts the message with a fixed base text,
 * and the detailed one appends ": " and the given message.
 */
using System;

namespace FendeDor.Exceptions
{
	public class InvalidParametersException : Exception
	{
		private const string BaseMessage = "Parametri non validi";

		public InvalidParametersException() : base(BaseMessage) { }

		public InvalidParametersException(Exception inner) : base(BaseMessage, inner) { }

		public InvalidParametersException(string message, Exception inner)
			: base(BaseMessage + ": " + message, inner) { }
	}
}
