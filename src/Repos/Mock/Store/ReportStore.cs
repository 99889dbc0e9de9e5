/*
 * Supplies canned report data by deserializing JSON text held in static fields of this partial
 * class with Newtonsoft.Json. Each call parses the text again, so every caller gets fresh objects
 * and changing one result does not affect later calls. Several reports come in two shapes, a
 * ReportDTO and a ReportSP, read from separate JSON texts.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Reports;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace App_ConsoleDx.Repos.Mock.Store
{
    public partial class ReportStore
    {
        public static ReportSP GetCloudReport()
        {
            return JsonConvert.DeserializeObject<ReportSP>(_cloudReportJson);
        }

        public static ReportSP GetPOSReport()
        {
            return JsonConvert.DeserializeObject<ReportSP>(_posReportJson);
        }

        public static IEnumerable<ReportGroupDTO> GetReportGroups()
        {
            // Malformed JSON throws when this is called rather than when the class loads, and JSON
            // that is literally null yields null instead of an empty sequence.
            return JsonConvert.DeserializeObject<IEnumerable<ReportGroupDTO>>(_reportGroupJson);
        }

        public static ReportDTO GetLoyaltyReportDTO()
        {
            return JsonConvert.DeserializeObject<ReportDTO>(_getLoyaltyReportJson);
        }

        public static ReportSP GetLoyaltyReportSP()
        {
            return JsonConvert.DeserializeObject<ReportSP>(_loyaltyReportSPJson);
        }

        public static ReportDTO GetPayrolReportDTO()
        {
            return JsonConvert.DeserializeObject<ReportDTO>(_getPayrolPaycorJson);
        }

        public static IEnumerable<FilterData> GetFilterDataEmp()
        {
            return JsonConvert.DeserializeObject<IEnumerable<FilterData>>(_getEmpFiltersJson);
        }

        public static ReportSP GetPayrolReportSP()
        {
            return JsonConvert.DeserializeObject<ReportSP>(_getPayrolPaycorSPJson);
        }

        public static ReportDTO GetCrustCountDTO()
        {
            return JsonConvert.DeserializeObject<ReportDTO>(_crustCountAvgJson);
        }

        public static ReportSP GetCrustCountSP()
        {
            return JsonConvert.DeserializeObject<ReportSP>(_crustCountAvgRPJson);
        }
        
        public static ReportDTO GetDispersionMapDTO()
        {
            return JsonConvert.DeserializeObject<ReportDTO>(_dispersionMapJson);
        }

        public static string GetDispersionMapRP()
        {
            // Unlike the other accessors, this returns the raw JSON text unparsed, so the caller
            // must deserialize it and any shape errors surface there.
            return _dispersionMapRPJson;
        }
    }
}
