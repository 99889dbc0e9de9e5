/*
 * Supplies fixed campaign sample data for the console app's mock repository layer. Six JSON
 * strings are embedded as raw string literals and turned into DTOs and run records through
 * Newtonsoft.Json when asked for. Each public property reads one private string and deserializes
 * it in its getter, so no parsed state is cached or shared between calls, and no property depends
 * on another having been read first. The lookup ids used in the campaign objects and run records
 * line up with the category and size lists in the edit data, so a caller can resolve them against
 * one another.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;
using App_ConsoleDx.Models.Marketing;

namespace App_ConsoleDx.Repos.Mock.Store;
[ExcludeFromCodeCoverage]
public static partial class CampaignStore {
    
    #region JSON STRINGS
    
    // CAMPAIGN LIST
    readonly static string _campaignsListJson = """
        [{"IsOpen":false,"CampaignLabel":"SrcCampOne"},{"IsOpen":false,"CampaignLabel":"SrcCampTwo"},{"IsOpen":false,"CampaignLabel":"SrcCampThree"}]
        """;
    
    // EDIT SOURCE DATA LOOKUPS
    readonly static string _campaignEditDataJson = """
        {"ListCampaignCategory":[{"CampaignCategoryId":1,"CategoryLabel":"Profile","CategoryDescr":"For purposes of cultivating or enhancing customer behavior and profile","EntryDateTime":"/Date(1673559910590-0500)/"},{"CampaignCategoryId":2,"CategoryLabel":"Prospect","CategoryDescr":"For purposes of marketing to prospective customers","EntryDateTime":"/Date(1673559910590-0500)/"},{"CampaignCategoryId":3,"CategoryLabel":"Special Event","CategoryDescr":"For purposes of promoting special events","EntryDateTime":"/Date(1673559910590-0500)/"},{"CampaignCategoryId":4,"CategoryLabel":"Sales Offer","CategoryDescr":"To get customers","EntryDateTime":"/Date(1673559910590-0500)/"}],"ListCampaignSize":[{"CampaignSizeId":1,"SizeLabel":"Small","SizeDescr":"300 people","EntryDateTime":"/Date(1673559910590-0500)/"},{"CampaignSizeId":2,"SizeLabel":"Medium","SizeDescr":"500 People","EntryDateTime":"/Date(1673559910590-0500)/"},{"CampaignSizeId":3,"SizeLabel":"Large","SizeDescr":"800 People","EntryDateTime":"/Date(1673559910590-0500)/"}]}
        """;
    
    // CREATE CAMPAIGN SOURCE SEED OBJ
    readonly static string _campaignCreateSpecJson = """
        {"Kind":"Itinerary","RunKind":"Aggregate","CampaignCategoryId":4,"CampaignSizeId":2,"DateToStart":"2023-04-14T05:00:00.000Z","ListItinId":[195009,195785,195772,195770,195921,195681,195931,196248,196056],"SoftStartDt":"2023-04-14T05:00:00.000Z","HardEndDt":"2023-06-30T04:00:00.000Z","SchedLabel":"Email | April Semiweekly","SchedType":"Email","RecurKind":"Semiweekly","SchedClass":"Batch","IntervalSpan":1,"StopCount":10,"RetryCount":1,"TimeToStart":"05:00:00","ListIterToken_Seed":[{"IterToken":"{FirstName}","ColIdx":9},{"IterToken":"{STATEID}","ColIdx":26}],"ListIterToken_Tmplt":[{"IterToken":"{FirstName}","ColIdx":9},{"IterToken":"{LastName}","ColIdx":10},{"IterToken":"{STATEID}","ColIdx":26},{"IterToken":"{PostCode}","ColIdx":27}],"ListIterToken_Result":null,"BodyTmplt":"<br><p>== Dear {FirstName} {LastName},<br><br>==</p>Thank you for your interest in our service.<br><br><br>==Sincerely,<br>Admin<br>","ListLinkUrl_Tmplt":["http://xxx url 01","http://xxx url 02"],"ListLinkUrl_Seed":["http://xxx url 03"],"DestList":[{"UserId":"1@mail.com","FirstName":"PASMITH001","LastName":"Dupont","AddressOne":"314 Art Pkwy","City":"ART","StateId":"PA","PostCode":"15810","EntryDateTime":"/Date(1679321573990-0500)/"},{"UserId":"2@mail.com","FirstName":"RIHAWK002","LastName":"Simpson","AddressOne":"52 Hope Ln","City":"HAW","StateId":"RI","PostCode":"02812","EntryDateTime":"/Date(1679321573990-0500)/"},{"UserId":"3@mail.com","FirstName":"NYDUNLA003","LastName":"Bucks","AddressOne":"300 Duns Blvd","City":"DUNL","StateId":"NY","PostCode":"12543","EntryDateTime":"/Date(1679321573990-0500)/"}],"RunDateList":[]}
        """;
    
    // PAST RUN PERFORMANCE
    readonly static string _campaignSchedRunPerformanceJson = """
        [{"IsOpen":false,"RunDate":"2023-05-25T01:41:59.4459278-05:00","SchedLabel":"Email | March","RunResults":118651,"ItinID":152666,"DateStart":"2023-03-01T00:00:00-05:00","DateEnd":"2023-03-31T00:00:00-05:00","CampaignCategoryId":3,"CampaignSizeId":3,"Kind":"Sent","RunKind":"Aggregate","RecurKind":"Weekly","SchedClass":"Manual","IntervalSpan":1,"StopCount":1,"RetryCount":1,"TimeToStart":"00:11:25","TimeToStop":"04:10:00","ListSeedToken":[],"ListTmpltToken":[],"BodyTmplt":"Dear {FirstName}, {LastName}, You are located in {STATEID}, right?","ListLinkUrl_Tmplt":["http://www.xxx.com/url1"],"ListLinkUrl_Seed":["http://www.xxx.com/url1"],"DestList":[{"UserId":"user.one@mail.example","FirstName":"PASMITH001","LastName":"Dupont","AddressOne":"314 Art Pkwy","City":"ART","StateId":"PA","PostCode":"15810"},{"UserId":"user.two@mail.example","FirstName":"RIHAWK002","LastName":"Simpson","AddressOne":"52 Hope Ln","City":"HAW","StateId":"RI","PostCode":"02812"},{"UserId":"user.three@mail.example","FirstName":"NYDUNLA003","LastName":"Bucks","AddressOne":"300 Duns Blvd","City":"DUNL","StateId":"NY","PostCode":"12543"}]},{"IsOpen":false,"RunDate":"2023-05-26T01:41:59.4469276-05:00","SchedLabel":"Email | April Rental Avail","RunResults":1126,"ItinID":195947,"DateStart":"2023-02-08T00:00:00-05:00","DateEnd":"2023-02-08T00:00:00-05:00","CampaignCategoryId":4,"CampaignSizeId":2,"Kind":"Sent","RunKind":"Aggregate","RecurKind":"Weekly","SchedClass":"Manual","IntervalSpan":1,"StopCount":1,"RetryCount":1,"TimeToStart":"00:10:44","TimeToStop":"04:10:56","ListSeedToken":[],"ListTmpltToken":[],"BodyTmplt":"Dear {FirstName}, {LastName}, Check out our offers for units that live in {STATEID}.","ListLinkUrl_Tmplt":["http://www.xxx.com/url1"],"ListLinkUrl_Seed":["http://www.xxx.com/url1"],"DestList":[{"UserId":"user.one@mail.example","FirstName":"PASMITH001","LastName":"Dupont","AddressOne":"314 Art Pkwy","City":"ART","StateId":"PA","PostCode":"15810"},{"UserId":"user.two@mail.example","FirstName":"RIHAWK002","LastName":"Simpson","AddressOne":"52 Hope Ln","City":"HAW","StateId":"RI","PostCode":"02812"},{"UserId":"user.three@mail.example","FirstName":"NYDUNLA003","LastName":"Bucks","AddressOne":"300 Duns Blvd","City":"DUNL","StateId":"NY","PostCode":"12543"}]}]
        """;
    
    // PAST RUN CampaignRunLogEntry
    readonly static string _campaignPastRunJson = """ 
        [{"IsOpen":false,"RunDate":"2023-05-25T01:41:59.4459278-05:00","SchedLabel":"Email | March","RunResults":118651,"ItinID":152666,"DateStart":"2023-03-01T00:00:00-05:00","DateEnd":"2023-03-31T00:00:00-05:00","CampaignCategoryId":3,"CampaignSizeId":3,"Kind":"Sent","RunKind":"Aggregate","RecurKind":"Weekly","SchedClass":"Manual","IntervalSpan":1,"StopCount":1,"RetryCount":1,"TimeToStart":"00:11:25","TimeToStop":"04:10:00","ListSeedToken":[],"ListTmpltToken":[],"BodyTmplt":"Dear {FirstName}, {LastName}, You are located in {STATEID}, right?","ListLinkUrl_Tmplt":["http://www.xxx.com/url1"],"ListLinkUrl_Seed":["http://www.xxx.com/url1"],"DestList":[{"UserId":"user.one@mail.example","FirstName":"PASMITH001","LastName":"Dupont","AddressOne":"314 Art Pkwy","City":"ART","StateId":"PA","PostCode":"15810"},{"UserId":"user.two@mail.example","FirstName":"RIHAWK002","LastName":"Simpson","AddressOne":"52 Hope Ln","City":"HAW","StateId":"RI","PostCode":"02812"},{"UserId":"user.three@mail.example","FirstName":"NYDUNLA003","LastName":"Bucks","AddressOne":"300 Duns Blvd","City":"DUNL","StateId":"NY","PostCode":"12543"}]},{"IsOpen":false,"RunDate":"2023-05-26T01:41:59.4469276-05:00","SchedLabel":"Email | April Rental Avail","RunResults":1126,"ItinID":195947,"DateStart":"2023-02-08T00:00:00-05:00","DateEnd":"2023-02-08T00:00:00-05:00","CampaignCategoryId":4,"CampaignSizeId":2,"Kind":"Sent","RunKind":"Aggregate","RecurKind":"Weekly","SchedClass":"Manual","IntervalSpan":1,"StopCount":1,"RetryCount":1,"TimeToStart":"00:10:44","TimeToStop":"04:10:56","ListSeedToken":[],"ListTmpltToken":[],"BodyTmplt":"Dear {FirstName}, {LastName}, Check out our offers for units that live in {STATEID}.","ListLinkUrl_Tmplt":["http://www.xxx.com/url1"],"ListLinkUrl_Seed":["http://www.xxx.com/url1"],"DestList":[{"UserId":"user.one@mail.example","FirstName":"PASMITH001","LastName":"Dupont","AddressOne":"314 Art Pkwy","City":"ART","StateId":"PA","PostCode":"15810"},{"UserId":"user.two@mail.example","FirstName":"RIHAWK002","LastName":"Simpson","AddressOne":"52 Hope Ln","City":"HAW","StateId":"RI","PostCode":"02812"},{"UserId":"user.three@mail.example","FirstName":"NYDUNLA003","LastName":"Bucks","AddressOne":"300 Duns Blvd","City":"DUNL","StateId":"NY","PostCode":"12543"}]}]
        """;
    
    // CREATE CAMPAIGN OBJ
    readonly static string _campaignCreateRecJson = """
        {"Kind":"Itinerary","RunKind":"Execute","CampaignCategoryId":1,"CampaignSizeId":3,"DateToStart":"2023-05-18T05:00:00.000Z","ListItinId":[195009,195785],"SoftStartDt":"2023-05-18T05:00:00.000Z","HardEndDt":"2023-05-31T04:00:00.000Z","SchedLabel":"New Camp for 2023","SchedType":"Email","RecurKind":"Monthly","SchedClass":"Manual","IntervalSpan":1,"StopCount":1,"RetryCount":1,"TimeToStart":"05:00:00","DestList":[{"UserId":"user.one@mail.example","FirstName":"JOHN","LastName":"SAMPLE","AddressOne":"sss st","City":"New York","StateId":"NY","PostCode":"019283","EntryDateTime":"/Date(1679321573990-0500)/"},{"UserId":"user.four@mail.example","FirstName":"JANE","LastName":"SAMPLE","AddressOne":"sss st","City":"New York","StateId":"NY","PostCode":"019283","EntryDateTime":"/Date(1684505603353-0500)/"}],"ListIterToken_Tmplt":[{"IterToken":"{BirthDate}","ColIdx":39},{"IterToken":"{CheckinDate}","ColIdx":38}],"ListIterToken_Seed":[{"IterToken":"{BirthDate}","ColIdx":39},{"IterToken":"{CheckinDate}","ColIdx":38}],"ListIterToken_Result":[{"IterToken":"{BirthDate}","ColIdx":39},{"IterToken":"{CheckinDate}","ColIdx":38}],"BodyTmplt":"Dear {FirstName}, {LastName}, your birthday is today: {BirthDate}","RunDateList":[]}
        """;
    #endregion
    
    #region OBJ FROM JSON
    
    /// <summary>
    /// Three campaigns, each with IsOpen false. The getter deserializes on every read, so each
    /// access returns a new list. Adding, removing or editing entries on one result never shows up
    /// in the next read, so a caller that needs its changes kept must hold on to the list it got.
    /// </summary>
    public static List<CampaignDTO> CampaignsList { 
        get { 
            // The null-forgiving operator only silences the compiler's nullable warning.
            // DeserializeObject would return null for JSON text of null, which this fixed string
            // is not, so the property is declared non-nullable.
            return JsonConvert.DeserializeObject<List<CampaignDTO>>(_campaignsListJson)!;
        } }
    
    /// <summary>
    /// Lookup data for editing a campaign: four categories with ids 1 to 4 and three sizes with ids
    /// 1 to 3. The CampaignCategoryId and CampaignSizeId values in the other strings of this class
    /// fall within these ranges. For example, the spec object's category 4 and size 2 match the
    /// Sales Offer and Medium entries.
    /// </summary>
    public static CampaignEditDataDTO CampaignEditData { 
        get { 
            return JsonConvert.DeserializeObject<CampaignEditDataDTO>(_campaignEditDataJson)!;
        } }
    
    /// <summary>
    /// Seed object for creating a campaign: nine itinerary ids, a Semiweekly email schedule with
    /// StopCount 10, and separate seed and template token lists. The template list adds the
    /// LastName and PostCode tokens to the two seed tokens. ListIterToken_Result is null in the
    /// JSON, so a consumer reading it from this object must handle null rather than an empty list,
    /// while RunDateList is given as an empty array.
    /// </summary>
    public static CampaignDTO CreateCampaignSpecObj { 
        get { 
            // A fresh CampaignDTO per read means a form bound to one result can be edited without
            // altering the seed that the next read returns.
            return JsonConvert.DeserializeObject<CampaignDTO>(_campaignCreateSpecJson)!;
        } }
    
    /// <summary>
    /// Two past runs, with RunResults of 118651 and 1126. Every run names the same three recipients
    /// in DestList and has empty seed and template token lists. Each read builds a new list.
    /// </summary>
    public static List<CampaignPerformanceRun> campaignPerformanceRuns { 
        get { 
            return JsonConvert.DeserializeObject<List<CampaignPerformanceRun>>(_campaignSchedRunPerformanceJson)!;
        } }
    
    /// <summary>
    /// Built from a second string whose text matches the performance-run string, so this property
    /// and campaignPerformanceRuns yield equal content in separate instances. Editing one string
    /// does not change the other, so keeping them alike means changing both.
    /// </summary>
    public static List<CampaignPerformanceRun> campaignPastRuns { 
        get { 
            return JsonConvert.DeserializeObject<List<CampaignPerformanceRun>>(_campaignPastRunJson)!;
        } }
    
    /// <summary>
    /// A filled-in campaign record with RunKind Execute, two itinerary ids and two recipients. Its
    /// template, seed and result token lists are identical, each mapping {BirthDate} to column 39
    /// and {CheckinDate} to column 38. Unlike the spec object, it carries no link URL lists.
    /// </summary>
    public static CampaignDTO CreateCampaignRecObj { 
        get { 
            // As with the other getters, parsing happens here on each access, so malformed JSON in
            // the string above would surface as a Newtonsoft exception from this property rather
            // than when the class is loaded.
            return JsonConvert.DeserializeObject<CampaignDTO>(_campaignCreateRecJson)!;
        } }

    #endregion
}
