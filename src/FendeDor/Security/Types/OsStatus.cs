/*
 * Power state that CalmeRiaSystemManager reports; it is NotDetected while detection is off.
 */
namespace FendeDor.Security.Types
{
	public enum OsStatus
	{
		NotDetected,
		Normal,
		Suspended
	}
}
