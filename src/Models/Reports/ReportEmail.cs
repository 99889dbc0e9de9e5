using System.ComponentModel.DataAnnotations;

namespace App_ConsoleDx.Models.Reports
{
    /// <summary>
    /// What the user enters to email a report.
    /// </summary>
    public class ReportEmail
    {
        [Required]
        public string EmailTo { get; set; }
        [Required]
        public string EmailSubject { get; set; }
        [Required]
        public string Body { get; set; }
    }
}
