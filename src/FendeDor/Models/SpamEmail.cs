using System;

namespace FendeDor.Models
{
    /// <summary>One message held in a CalmeRia cache, as listed by cache.php.</summary>
    public class SpamEmail
    {
        public string MailId { get; set; }
        public DateTime ReceivedDate { get; set; }
        public string Sender { get; set; }
        public string RcptTo { get; set; }
        public string Subject { get; set; }
        public double Score { get; set; }
    }
}
