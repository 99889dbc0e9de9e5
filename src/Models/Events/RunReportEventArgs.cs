/*
 * Carries the settings for one report run: a date range, a period, a Filter string that defaults
 * to "0", and an optional RequiredFilterId that is null by default.
 */
using App_ConsoleDx.Models.Reports;
using System;

namespace App_ConsoleDx.Models.Events
{
    public class RunReportEventArgs
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public ReportPeriod ReportPeriod { get; set; }
        public string Filter { get; set; } = "0";
        public int? RequiredFilterId { get; set; } = null;
    }
}
