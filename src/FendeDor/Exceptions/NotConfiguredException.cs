/*
 * Exception for an unconfigured user account; every constructor starts the message with a fixed
 * base text, and the detailed one appends ": " and the message.
 */
using System;

namespace FendeDor.Exceptions
{
	public class NotConfiguredException : Exception
	{
		private const string BaseMessage = "Account utente non configurato";

		public NotConfiguredException() : base(BaseMessage) { }

		public NotConfiguredException(Exception inner) : base(BaseMessage, inner) { }

		public NotConfiguredException(string message, Exception inner)
			: base(BaseMessage + ": " + message, inner) { }
	}
}
