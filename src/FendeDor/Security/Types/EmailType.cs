/*
 * Kinds of email item; AddToBlacklist uses the last two to pick its target.
 */
namespace FendeDor.Security.Types
{
	public enum EmailType
	{
		Spam,
		Blocked,
		Corrupted,
		EmailAddress,
		DomainName
	}
}
