/*
 * Supplies fixed sample donation data: each fixture is a JSON string literal, and a matching
 * public static property turns it into a typed object with Newtonsoft.Json. The properties are
 * expression-bodied, so every read deserializes again and returns a new object. A caller that
 * edits its copy therefore does not change what the next caller gets. The only shared state is the
 * read-only strings, and the properties can be read in any order.
 */
namespace App_ConsoleDx.Repos.Mock.Store;
using static App_ConsoleDx.Features.Marketing.Donations.Donations;
using Lib_Common.Shared.Dto;
using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public static partial class DonationStore
{
    /// <summary>
    /// Participation fixture with short keys. By default Newtonsoft.Json ignores keys that match no
    /// member of EditParticpate and leaves such members at their defaults, so renaming a key here
    /// can silently empty a field.
    /// </summary>
    private static readonly string participateJson = @"{""iid"":2,""camp"":""Demo Campaign 2"",""org"":""The Sample Foundation"",""amount"":110.0000,""realname"":""DemoDonor (Sam Q Sample)"",""email"":""donor@mail.example"",""addr"":""100 Sample St, Springfield AL 00000"",""tel"":""(555) 010-0000"",""dl"":""00-000-000"",""acct"":""0000-0000-0000-0000"",""user"":""<USERNAME>""}";
    /// <summary>
    /// Uses single-quoted JSON, which Newtonsoft.Json's reader accepts, so this verbatim string
    /// needs no doubled quotes. It holds one donor record plus a two-entry line list.
    /// </summary>
    private static readonly string createDonationJson =
        @"{'Quantity':3,'CampaignId':2,'FdnId':1,'CpnyId':null,'ChrtId':null,'NameId':null,'Date':'2024-07-21T17:39:59.7135874Z','PaymentInfo':'CardInfo(From Mock, MC xxxx-0000)','AmountPrice':null,'DnrComments':'Thanks a bunch!','Donation1CreateDTO':[{'DonationId':-1,'DonationSubId':0,'Amount':1.0,'Include':true,'SubAmount':1.0,'Type':'data_story'},{'DonationId':2,'DonationSubId':0,'Amount':100.0,'Include':true,'SubAmount':1.0,'Type':'optio_aut_mollitia'}],'DonorData':{'Id':3,'FirstName':'Sam','MiddleName':'Q','LastName':'Sample','DisplayName':'DemoDonor (Sam Q Sample)','Email':'donor@mail.example','Phone':'(555) 010-0000','Address':'100 Sample St ','Address2':'','City':'Springfield','County':'Sample','State':'AL','Zip':'00000','DriversLicense':'00-000-000','Account':'0000-0000-0000-0000','Username':'<USERNAME>','Password':'<PASSWORD>','AccountRole':'Donor','IsNotRegistered':true,'IsSuspended':false}}";

    /// <summary>
    /// A JSON array of two donation rows. The DonationDTO property reads it as a sequence, so the
    /// literal must stay a valid array for that property to work.
    /// </summary>
    private static readonly string donationsJson = @"[{""Id"":2,""Amount"":110.0000,""Sbtot"":110.0000,""Snmt"":110.0000,""Qty"":3,""Unit"":10.0000,""DateProcessed"":null,""DateDeposited"":null,""AmountPrice"":null,""Payment"":null,""Record"":""2023-02-12T15:11:08.9L033333"",""Ty"":""optio_aut_mollitia"",""DonorPays"":null,""PaySubtot"":null,""PaySnmt"":null,""FeePrice"":null,""DnrCmts"":""Thanks a bunch!"",""DnrCmtsPrivate"":null,""DnrPanel"":null,""DnrPledgeId"":null,""DnrNameId"":null,""Usr"":null,""UsrHost"":null,""UsrIp"":null,""CmpgnId"":1,""ItemId"":2,""UpcId"":null,""OrgId"":1,""ThirdPartyId"":null,""CpnyId"":null,""SiteId"":null,""CrtrUid"":null,""DnrUid"":null},{""Id"":131,""Amount"":1.0000,""Sbtot"":1.0000,""Snmt"":1.0000,""Qty"":20,""Unit"":.0500,""DateProcessed"":null,""DateDeposited"":null,""AmountPrice"":null,""Payment"":null,""Record"":""2021-08-03T04:09:58.9270000"",""Ty"":""data_story"",""DonorPays"":null,""PaySubtot"":null,""PaySnmt"":null,""FeePrice"":null,""DnrCmts"":""Thanks a bunch!"",""DnrCmtsPrivate"":null,""DnrPanel"":null,""DnrPledgeId"":null,""DnrNameId"":null,""Usr"":null,""UsrHost"":null,""UsrIp"":null,""CmpgnId"":3,""ItemId"":1,""UpcId"":null,""OrgId"":2,""ThirdPartyId"":null,""CpnyId"":null,""SiteId"":null,""CrtrUid"":null,""DnrUid"":null}]";

    /// <summary>
    /// Carries the same field values as createDonationJson but in double-quoted form, and it is
    /// bound to DonationStore_CreateDTO rather than DonationDTO.
    /// </summary>
    private static readonly string donationsStoreJson = @"{""Quantity"":3,""CampaignId"":2,""FdnId"":1,""CpnyId"":null,""ChrtId"":null,""NameId"":null,""Date"":""2024-07-21T17:39:59.7135874Z"",""PaymentInfo"":""CardInfo(From Mock, MC xxxx-0000)"",""AmountPrice"":null,""DnrComments"":""Thanks a bunch!"",""Donation1CreateDTO"":[{""DonationId"":-1,""DonationSubId"":0,""Amount"":1.0,""Include"":true,""SubAmount"":1.0,""Type"":""data_story""},{""DonationId"":2,""DonationSubId"":0,""Amount"":100.0,""Include"":true,""SubAmount"":1.0,""Type"":""optio_aut_mollitia""}],""DonorData"":{""Id"":3,""FirstName"":""Sam"",""MiddleName"":""Q"",""LastName"":""Sample"",""DisplayName"":""DemoDonor (Sam Q Sample)"",""Email"":""donor@mail.example"",""Phone"":""(555) 010-0000"",""Address"":""100 Sample St "",""Address2"":"""",""City"":""Springfield"",""County"":""Sample"",""State"":""AL"",""Zip"":""00000"",""DriversLicense"":""00-000-000"",""Account"":""0000-0000-0000-0000"",""Username"":""<USERNAME>"",""Password"":""<PASSWORD>"",""AccountRole"":""Donor"",""IsNotRegistered"":true,""IsSuspended"":false}}";

    /// <summary>
    /// The null-forgiving operator only quiets the compiler's null warning; it adds no runtime
    /// check on the result.
    /// </summary>
    public static EditParticpate editParticpate => Newtonsoft.Json.JsonConvert.DeserializeObject<EditParticpate>(participateJson)!;
    public static DonationDTO createDonation => Newtonsoft.Json.JsonConvert.DeserializeObject<DonationDTO>(createDonationJson)!;
    /// <summary>
    /// Newtonsoft.Json fills an IEnumerable&lt;T&gt; target with a List&lt;T&gt;, so each access
    /// yields a new two-item list.
    /// </summary>
    public static IEnumerable<DonationDTO> DonationDTO => Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<DonationDTO>>(donationsJson)!;
    /// <summary>
    /// Like the other properties, this parses its string on every read, so tests that change the
    /// returned object stay isolated from each other.
    /// </summary>
    public static DonationStore_CreateDTO DonationStoreCreateDTO => Newtonsoft.Json.JsonConvert.DeserializeObject<DonationStore_CreateDTO>(donationsStoreJson)!;
}
