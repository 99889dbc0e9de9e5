namespace App_ConsoleDx.Models.Reports
{
    /// <summary>
    /// The period a report is run for.
    /// </summary>
    public class ReportPeriod
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Period PeriodState { get; set; }
        public int PeriodNumber { get; set; }
    }
}
