/*
 * Supplies fixed email-template sample data: JSON text held in static string fields is turned into
 * DTOs and tag models by Newtonsoft.Json whenever one of the public properties is read. Nothing
 * changes after type initialization, and no call order is needed. Every getter parses its own
 * string anew, so each read returns new objects that a caller can alter without affecting later
 * reads. The three single-template strings and the templates inside the active-template list all
 * share one template id, so lookups by id alone cannot tell them apart.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos.Mock.Store {
    [ExcludeFromCodeCoverage]
    public static partial class EmailTemplatesStore {
        /// <summary>
        /// One-element array whose object carries a wide set of camelCase keys, nearly all null.
        /// Under default serializer settings, keys are matched to EmailTemplateDTO members without
        /// regard to case, and keys with no matching member are skipped, so only members that exist
        /// on the DTO get filled. The non-null content is in a few keys:
        /// emailTemplatesByUserIdAndTenantId holds one coupon template, result holds one template
        /// with isActive true, the two paged blocks have total 0 and no items, and
        /// sendEmailAnnouncement is an array of four nulls.
        /// </summary>
        static readonly string _onInitActiveDTOsJson = @"[{""byTenantIdAndCountLong"":{""total"":0,""items"":[]},""applicationUserByEmailDTO"":{""response1"":null},""isCompleted"":null,""emailTemplatesByUserIdAndTenantId"":[{""id"":""d7cb2c56-55ab-4b62-a6c9-9420762aa15c"",""created"":""2023-08-18T15:26:45.9685739"",""updated"":""2023-08-18T15:26:51.5480047"",""deleted"":null,""isDeleted"":null,""createdBy"":""DEV-MACHINE"",""updatedBy"":""DEV-MACHINE"",""deletedBy"":null,""createdByUserId"":null,""updatedByUserId"":null,""deletedByUserId"":null,""createdByTenantId"":null,""updatedByTenantId"":null,""deletedByTenantId"":null,""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":""8B0B1B4B-CA92-4F40-8DBF-DA3EDB711EE4"",""typeId"":""Email"",""typeForeignId"":""Coupon"",""auxKey"":""DraraRen_Coupon_Code_Email"",""name"":""Sample Store - Coupon Code Email"",""value"":""871f85b0-5bc6-4016-9e7c-6e768dc389d2"",""memo"":""Sample Store - Coupon Code Email"",""user"":null}],""adminApplicationUserTenantSendSwitchStatus"":null,""generateEmailTemplateHtml"":null,""addOrUpdateContactToSendGrid"":null,""getDeviceUserDashboard"":null,""addSendGridCustomField"":null,""createOrEditEmailTemplateParm"":null,""isBadEmail"":null,""tenantByUserPkId"":null,""addSendGridSegment"":null,""getSendGridSegments"":null,""sendResetPasswordEmailIdentity"":null,""checkIsSubscribed"":null,""sendAnnouncementEmail"":null,""sendContactUsEmail"":null,""getAllTenants"":null,""getLogs"":null,""byTenantIdAndPageLong"":{""total"":0,""items"":[]},""createAPICodeEntityModel"":null,""createOrUpdate"":null,""deleteContactsFromSendGrid"":null,""getLevelResource"":null,""LevelResourcesByPagedUserSearch"":null,""getLevelResourceForTenant"":null,""addAzureVaultSecret"":null,""restore"":null,""assignLevelResourceToApiClientAsync"":null,""getByEmailString"":null,""addSendGridList"":null,""applicationUserByEmailWithTraceId"":null,""softDeleteAsyncByTemplateId"":null,""executeEmailTemplateProcessEvents"":null,""notifyNewUserSignUpTeam"":null,""signupApplicationUser"":null,""createOrUpdateLevelResourceTenant"":null,""getTenantById"":null,""isBounced"":null,""createEntityModels"":null,""isUnsubscribedFromGroup"":null,""createOrUpdateLevelResource"":null,""addAsyncOne"":null,""getSendGridCustomFields"":null,""addApplicationUserTenantAndApplicationUserTenantRolesEntities"":null,""addLevelResourceTenant"":null,""getTypes"":null,""upsertAsyncSlim"":null,""byTenantIdAndPage"":null,""assignLevelResourceToApiClientByBestMatch"":null,""getTenantByHostAndPath"":null,""getAsyncByIdForLoad"":null,""getResetList"":null,""unsubscribeFromGroup"":null,""tenantByUser"":null,""getLevelResources"":null,""getPaymentIntent"":null,""isUnsubscribed"":null,""getJsonPropertyNames"":null,""adminApplicationUserTenantsStatus"":null,""adminLevelResourceTenantSendSwitchStatus"":null,""andUpdate"":null,""deleteLevelResourceTenant"":null,""applicationUserByEmail"":null,""GetByIdWithDetails"":null,""getAsyncByTagIdForLoad"":null,""getContactIdByEmail"":null,""getTemplate"":null,""sendInvitationEmail"":null,""getMyTenants"":null,""getAsyncById"":null,""removeSendGridSegment"":null,""getContactsExport"":null,""GetWithPointerPositionDataContextAndTypeUnion"":null,""getApplicationUsersByTenantId"":null,""post"":null,""deleteLevelResource"":null,""PreSignup"":null,""sendContactUsEmailResponse"":null,""assignLevelResourceToApiClient"":null,""activateEmailTemplateForUserId"":null,""sendOrderConfirmationWithCouponCodeEmails"":null,""getAsyncByAuxKeyForLoad"":null,""patch"":null,""getLevelResourcesFartherThan5StarRating"":null,""fileUploadMetadata"":null,""sendEmailByTemplate"":null,""processIt"":null,""addContactToSendGridSegment"":null,""addOrUpdate"":null,""GetTenants"":null,""addLevelResource"":null,""getContactsForSendGridSegment"":null,""LevelResourcesByPagedTenantSearch"":null,""GetByUserPkIdOrDefaultTenantAsync"":null,""softDeleteAsyncById"":null,""fileUploadItem"":null,""isValidSendGridApiKey"":null,""addKeywordOnTags"":null,""getLevelResourcesForTenant"":null,""getTags"":null,""isSent"":null,""getMe"":null,""isFailed"":null,""isPending"":null,""getFileResultAsync"":null,""isApproved"":null,""getUiSessionModel"":null,""upsertAsyncUiSlim"":null,""isValid"":null,""isRejected"":null,""sendCouponCodeEmail"":null,""getKeywords"":null,""isSpam"":null,""addMessageLogEntry"":null,""sendNewBidEmail"":null,""isOpen"":null,""LevelResourcesByPagedApiClientSearch"":null,""sendSendGridEmail"":null,""activateIsActiveEmailTemplateWithIdAsync"":null,""removeSendGridList"":null,""APICodeEntityModelResults"":null,""getSelectContractsByPetOwnerId"":null,""getSelectPetOwnersByOfferId"":null,""sendRequestBidEmail"":null,""createMyApplicationUserTenantAsync"":null,""getEmailTemplatesForPagedUserSearch"":null,""isAccepted"":null,""isBlocked"":null,""EmailTemplatesByPagedTenantSearch"":null,""addMyApplicationUserTenantCommand"":null,""addApplicationUserRoles"":null,""EmailTemplatesByPagedSearch"":null,""getRoles"":null,""deactivateEmailTemplateByTypeName"":null,""sendEmailAnnouncement"":[null,null,null,null],""fireBaseDataByProperty"":null,""addApplicationUserTenantWithRolesCommandFirebase"":null,""isReScheduleRequired"":null,""getWelcome"":null,""getAsyncByAuxKey"":null,""getContacts"":null,""fileUploadUri"":null,""byEmail"":null,""addContactToSendGridList"":null,""getAllApplicationUsersByTenantId"":null,""fireBaseDataByUri"":null,""byTenantIdAndTypeIdAndForeignId"":null,""removeSendGridCustomField"":null,""getMe_"":null,""getEmailTemplateConfig"":null,""isComplexity"":null,""result"":[{""id"":""d7cb2c56-55ab-4b62-a6c9-9420762aa15c"",""email"":""sample.user@mail.example"",""private_key"":""<PRIVATE_KEY>"",""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":""89a23ce7-0eb4-4a7c-8bd8-903336820b37"",""typeId"":""Email"",""typeForeignId"":""Bad"",""auxKey"":""DraraRen_Bad_Email"",""name"":""Sample Store - Bad Email"",""value"":""d-9fb977cc226745c0a31f0dad324df0f2"",""memo"":""Sample Store - Bad Email"",""isActive"":true}]}]";
        /// <summary>
        /// One Tag with nested content. relatesToRaw is an object naming the related entity type
        /// and repeating relatesToKey in its String field, with Valid set to true. keywords holds a
        /// single entry with auxKey, name and value, so a test that walks tag keywords sees exactly
        /// one item.
        /// </summary>
        static readonly string _tagsJson = @"[{""id"":""9685307f-2e3a-4a12-f853-08d838f63c26"",""created"":""2021-01-23T23:26:21.8337244"",""updated"":""0001-01-01T00:00:00+00:00"",""deleted"":null,""isDeleted"":false,""createdBy"":"""",""updatedBy"":"""",""deletedBy"":null,""createdByUserId"":""83C56C3E-864E-4661-ADAE-3ADB2A552627"",""updatedByUserId"":"""",""deletedByUserId"":null,""createdByTenantId"":""00000000-0000-0000-0000-000000000000"",""updatedByTenantId"":""00000000-0000-0000-0000-000000000000"",""deletedByTenantId"":null,""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":null,""relatesToKey"":""3d96bdd2-c8a1-4286-a24b-1f1f9ee287e1"",""relatesToRaw"":{""Name"":""ContactEntity"",""String"":""3d96bdd2-c8a1-4286-a24b-1f1f9ee287e1"",""Valid"":true},""parentRelatesToKey"":null,""parentRelatesToRaw"":null,""parentRelatesToForeignKey"":null,""relatesTo"":null,""foreignKey"":""f3c880d2-6951-45ce-a995-b554f32e1183"",""name"":""Test Tag"",""type"":""test"",""value"":""Test Value"",""detailSchema"":null,""sourceIndex"":0,""memo"":""string"",""isActive"":true,""isDefault"":false,""auxInt"":0,""auxKey"":""String"",""keywords"":[{""auxKey"":""1001"",""name"":""Email Template By Id"",""value"":""ef69ec01-8111-4dc6-bc22-9ece5b13d318""}]}]";
        /// <summary>
        /// Single keyed item whose auxKey, value and name are all "Email". This matches the typeId
        /// carried by every template in the strings below, so a type filter built from this list
        /// keeps all of them.
        /// </summary>
        private static readonly string _getTypesJson = @"[
          {
            ""auxKey"": ""Email"",
            ""value"": ""Email"",
            ""name"": ""Email""
          }
]";
        /// <summary>
        /// Twenty-four placeholder keywords. For most entries the value equals the auxKey, but the
        /// Price, X18 and X19 entries hold formatting expressions as plain text. In this verbatim
        /// C# string, \"" becomes \" in the JSON, which the parser turns into a plain quote. So the
        /// Price value reads String.Format("{0:C}", NewLevelResourceEntityModel.Price) after
        /// parsing. Names are not unique: "Www" and "Wwws" each appear twice, so only auxKey tells
        /// those entries apart.
        /// </summary>
        private static readonly string _getKeywordsJson = @"[
          {
            ""auxKey"": ""FirstName"",
            ""value"": ""FirstName"",
            ""name"": ""First Name""
          },
          {
            ""auxKey"": ""LastName"",
            ""value"": ""LastName"",
            ""name"": ""Last Name""
          },
          {
            ""auxKey"": ""MyProfileUrl"",
            ""value"": ""MyProfileUrl"",
            ""name"": ""My Profile Url""
          },
          {
            ""auxKey"": ""Location"",
            ""value"": ""Location"",
            ""name"": ""Location""
          },
          {
            ""auxKey"": ""City"",
            ""value"": ""City"",
            ""name"": ""City""
          },
          {
            ""auxKey"": ""State"",
            ""value"": ""State"",
            ""name"": ""State""
          },
          {
            ""auxKey"": ""Zip"",
            ""value"": ""Zip"",
            ""name"": ""Zip""
          },
          {
            ""auxKey"": ""InvitationToken"",
            ""value"": ""InvitationToken"",
            ""name"": ""Invitation Token""
          },
          {
            ""auxKey"": ""AnnouncementProgramId"",
            ""value"": ""AnnouncementProgramId"",
            ""name"": ""Announcement Program Id""
          },
          {
            ""auxKey"": ""RequestUserId"",
            ""value"": ""RequestUserId"",
            ""name"": ""RequestUserId""
          },
          {
            ""auxKey"": ""TenantId"",
            ""value"": ""TenantId"",
            ""name"": ""Tenant Id""
          },
          {
            ""auxKey"": ""UserId"",
            ""value"": ""UserId"",
            ""name"": ""User Id""
          },
          {
            ""auxKey"": ""StoreName"",
            ""value"": ""StoreName"",
            ""name"": ""App""
          },
          {
            ""auxKey"": ""ContactUsMessage"",
            ""value"": ""ContactUsMessage"",
            ""name"": ""Contact Us Message""
          },
          {
            ""auxKey"": ""RequesterUserEmail"",
            ""value"": ""RequesterUserEmail"",
            ""name"": ""Requester User Email""
          },
          {
            ""auxKey"": ""NewLevelResourceEntityModel.Price"",
            ""value"": ""String.Format(\""{0:C}\"", NewLevelResourceEntityModel.Price)"",
            ""name"": ""Www""
          },
          {
            ""auxKey"": ""RequestedID"",
            ""value"": ""RequestedID"",
            ""name"": ""Requested ID""
          },
          {
            ""auxKey"": ""ObjectName"",
            ""value"": ""ObjectName"",
            ""name"": ""Object Name""
          },
          {
            ""auxKey"": ""TypeName"",
            ""value"": ""TypeName"",
            ""name"": ""Type Name""
          },
          {
            ""auxKey"": ""DataContext"",
            ""value"": ""DataContext"",
            ""name"": ""Data Context Name""
          },
          {
            ""auxKey"": ""NewLevelResourceEntityModel.Quantity"",
            ""value"": ""NewLevelResourceEntityModel.Quantity"",
            ""name"": ""Wwws""
          },
          {
            ""auxKey"": ""NewLevelResourceEntityModel.X18"",
            ""value"": ""'{0:MM/dd/yyyy}'.format(NewLevelResourceEntityModel.X18)"",
            ""name"": ""Www""
          },
          {
            ""auxKey"": ""NewLevelResourceEntityModel.X19"",
            ""value"": ""'{0:MM/dd/yyyy}'.format(NewLevelResourceEntityModel.X19)"",
            ""name"": ""Wwws""
          },
          {
            ""auxKey"": ""NewLevelResourceEntityModel.Summary.Name"",
            ""value"": ""NewLevelResourceEntityModel.Summary.Name"",
            ""name"": ""NewLevelResourceEntityModel.Summary.Name""
          }
        ]
        ";
        /// <summary>
        /// Holds the same field values as the object under result in _onInitActiveDTOsJson, with
        /// value moved to the front. Key order in JSON has no effect on the deserialized DTO.
        /// </summary>
        private static readonly string _badEmailTemplate = @"{""value"":""d-9fb977cc226745c0a31f0dad324df0f2"",""id"":""d7cb2c56-55ab-4b62-a6c9-9420762aa15c"",""email"":""sample.user@mail.example"",""private_key"":""<PRIVATE_KEY>"",""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":""89a23ce7-0eb4-4a7c-8bd8-903336820b37"",""typeId"":""Email"",""typeForeignId"":""Bad"",""auxKey"":""DraraRen_Bad_Email"",""name"":""Sample Store - Bad Email"",""memo"":""Sample Store - Bad Email"",""isActive"":true}";

        /// <summary>
        /// Identical in content to _badEmailTemplate, including typeForeignId "Bad" and auxKey
        /// "DraraRen_Bad_Email", so SingleUseEmailTemplate and BadEmailTemplate yield equal field
        /// values.
        /// </summary>
        private static readonly string _singleUseEmailTemplate = @"{""id"":""d7cb2c56-55ab-4b62-a6c9-9420762aa15c"",""email"":""sample.user@mail.example"",""private_key"":""<PRIVATE_KEY>"",""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":""89a23ce7-0eb4-4a7c-8bd8-903336820b37"",""typeId"":""Email"",""typeForeignId"":""Bad"",""auxKey"":""DraraRen_Bad_Email"",""name"":""Sample Store - Bad Email"",""value"":""d-9fb977cc226745c0a31f0dad324df0f2"",""memo"":""Sample Store - Bad Email"",""isActive"":true}";

        /// <summary>
        /// Matches the coupon entry under emailTemplatesByUserIdAndTenantId in
        /// _onInitActiveDTOsJson in tenantId, typeForeignId, auxKey, name, value and memo, but
        /// carries a different userId. It also adds the email and private_key keys and has no
        /// isActive key. IsActive is therefore left at whatever default EmailTemplateDTO gives it,
        /// unlike the bad and single-use templates, which set it to true.
        /// </summary>
        private static readonly string _couponCodeEmailTemplate = @"{""id"":""d7cb2c56-55ab-4b62-a6c9-9420762aa15c"",""email"":""sample.user@mail.example"",""private_key"":""<PRIVATE_KEY>"",""tenantId"":""424fa845-2a29-43ba-fbaf-08d8478a3ca7"",""userId"":""89a23ce7-0eb4-4a7c-8bd8-903336820b37"",""typeId"":""Email"",""typeForeignId"":""Coupon"",""auxKey"":""DraraRen_Coupon_Code_Email"",""name"":""Sample Store - Coupon Code Email"",""value"":""871f85b0-5bc6-4016-9e7c-6e768dc389d2"",""memo"":""Sample Store - Coupon Code Email""}";

        /// <summary>
        /// Parses the active-template JSON on every read. Newtonsoft materializes an IEnumerable
        /// target as a List, so the result holds exactly one EmailTemplateDTO and can be enumerated
        /// repeatedly without reparsing. Because parsing happens in the getter, malformed text
        /// would throw a JsonReaderException on first read rather than when the type is
        /// initialized.
        /// </summary>
        public static IEnumerable<EmailTemplateDTO> EmailTemplateActive => JsonConvert.DeserializeObject<IEnumerable<EmailTemplateDTO>>(_onInitActiveDTOsJson);

        /// <summary>
        /// Yields a fresh one-element list of Tag on each read. The nested relatesToRaw object and
        /// keywords array are materialized only if Tag declares members that accept those shapes. A
        /// mismatched shape would throw during the read, not earlier.
        /// </summary>
        public static IEnumerable<Tag> Tags => JsonConvert.DeserializeObject<IEnumerable<Tag>>(_tagsJson);

        /// <summary>
        /// Returns a new single-item list on each access, so adding to or clearing the result does
        /// not change what the next caller sees.
        /// </summary>
        public static IEnumerable<KeyedItemDTO> Types => JsonConvert.DeserializeObject<IEnumerable<KeyedItemDTO>>(_getTypesJson);

        /// <summary>
        /// Returns all 24 keywords in the order written in the JSON, which puts FirstName first and
        /// NewLevelResourceEntityModel.Summary.Name last. Code that shows them or matches on them
        /// by position relies on that order.
        /// </summary>
        public static IEnumerable<KeyedItemDTO> Keywords => JsonConvert.DeserializeObject<IEnumerable<KeyedItemDTO>>(_getKeywordsJson);

        /// <summary>
        /// Deserializes into a new EmailTemplateDTO each time. Two reads give separate objects that
        /// are not reference-equal, so compare fields rather than instances.
        /// </summary>
        public static EmailTemplateDTO BadEmailTemplate => JsonConvert.DeserializeObject<EmailTemplateDTO>(_badEmailTemplate);

        /// <summary>
        /// Produces field-for-field the same DTO as BadEmailTemplate. A test that needs to tell a
        /// single-use template from a bad one cannot do so from this data.
        /// </summary>
        public static EmailTemplateDTO SingleUseEmailTemplate => JsonConvert.DeserializeObject<EmailTemplateDTO>(_singleUseEmailTemplate);

        /// <summary>
        /// Deserializes the coupon template, whose Id equals the Id of BadEmailTemplate and
        /// SingleUseEmailTemplate. Storing all three in a collection keyed by Id leaves only one of
        /// them.
        /// </summary>
        public static EmailTemplateDTO CouponCodeEmailTemplate => JsonConvert.DeserializeObject<EmailTemplateDTO>(_couponCodeEmailTemplate);
    }
}
