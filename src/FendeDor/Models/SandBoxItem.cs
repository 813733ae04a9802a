namespace FendeDor.Models
{
    /// <summary>One attachment scanned by the gateway's sandbox, and its verdict.</summary>
    public class SandBoxItem
    {
        public string FileName { get; set; }
        public string Verdict { get; set; }
    }
}
