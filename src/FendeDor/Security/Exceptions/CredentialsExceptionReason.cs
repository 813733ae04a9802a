/*
 * Tells apart credentials that are absent from credentials that were rejected.
 */
namespace FendeDor.Security.Exceptions
{
	public enum CredentialsExceptionReason
	{
		Missing,
		Invalid
	}
}
