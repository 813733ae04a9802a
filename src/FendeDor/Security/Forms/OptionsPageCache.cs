/*
 * Holds the control values the options page last loaded or applied, the baseline that decides
 * whether its Apply button turns on.
 */
namespace FendeDor.Security.Forms
{
    public class OptionsPageCache
    {
        public string ServerInput { get; set; }

        public string UserInput { get; set; }

        public string PassInput { get; set; }

        public bool BlockedCheckbox { get; set; }

        public bool BrokenCheckbox { get; set; }

        public bool InfectedCheckbox { get; set; }

        public decimal TimerInput { get; set; }
    }
}
