/*
 * Exception for a request that could not complete; every constructor starts the message with a
 * fixed base text, and the detailed one appends ": " and the message.
 */
using System;

namespace FendeDor.Exceptions
{
	public class RequestException : Exception
	{
		private const string BaseMessage = "Impossibile completare la richiesta";

		public RequestException() : base(BaseMessage) { }

		public RequestException(Exception inner) : base(BaseMessage, inner) { }

		public RequestException(string message, Exception inner)
			: base(BaseMessage + ": " + message, inner) { }
	}
}
