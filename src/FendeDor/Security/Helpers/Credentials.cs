/*
 * Holds a single public flag, AreNotValid, which starts false.
 */
namespace FendeDor.Security.Helpers
{
    public class Credentials
    {
        public bool AreNotValid = false;
    }
}
