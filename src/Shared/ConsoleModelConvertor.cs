/*
 * Converts between the console app's models and the shared DTOs by copying properties field by
 * field, with paired To and From methods for users, roles, brands, stores, banking, lookup tables,
 * surveys, answers, donations, coupons, campaigns and data pushes. Nested objects go through
 * sibling methods, so brands inside users and roles go through the brand mappers, and survey
 * bodies go through the body-item mappers, which recurse into triggers and question blocks. Null
 * input is handled per method: most return null, some return a new empty object, and some read
 * members with no check and throw. The class keeps no state, so calls can happen in any order.
 */
using static App_ConsoleDx.Features.MenuManagement.PricePushes.PricePushes;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Marketing;
using App_ConsoleDx.Models.Surveys;
using Lib_Common.Db;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Survey;
using System.Collections.Generic;
namespace App_ConsoleDx.Shared
{
    /// <summary>
    /// Stateless holder of static mapping methods; changing one mapper also changes every mapper
    /// that calls it for a nested object.
    /// </summary>
    public static class ConsoleModelConvertor
    {

        /// <summary>
        /// Builds a User from a UserDTO. Id, first and last name, email and phone are coalesced to
        /// empty strings so the model never holds null there; UserName, AvatarUrl and the flags
        /// pass through unchanged. The brand is built inline with only BrandId, Name and
        /// ContentFolderUrl, not through BrandFromDTO, so other brand fields stay at their
        /// defaults. user.Roles must be non-null, because Select on null throws
        /// ArgumentNullException.
        /// </summary>
        public static User UserFromDTO(UserDTO user)
        {
            var m = new User()
            {
                Id = user.Id ?? string.Empty,
                UserName = user.UserName,
                FirstName = user.FirstName ?? string.Empty,
                LastName = user.LastName ?? string.Empty,
                Email = user.Email ?? string.Empty,
                PhoneNumber = user.PhoneNumber ?? string.Empty,
                Brand = user.Brand == null ? null : new Brand
                {
                    BrandId = user.Brand.BrandId ?? string.Empty,
                    Name = user.Brand.Name,
                    ContentFolderUrl = user.Brand.ContentFolderUrl ?? string.Empty
                },
                Roles = user.Roles.Select(x => RoleFromDTO(x) ?? new Role()).ToList(),
                AvatarUrl = user.AvatarUrl,
                IsAdmin = user.IsAdmin,
                JobDescription = user.JobDescription,
                UserStatus = user.UserStatus,
                IsEmployee = user.IsEmployee,
                EmpId = user.EmpId,
                PermissionLevelPOS = user.PermissionLevelPOS,
                IsMultitenant = user.IsMultitenant,
            };

            return m;
        }

        /// <summary>
        /// Reverse of UserFromDTO, with no empty-string coalescing for names, email or phone, so
        /// nulls on the model stay null in the DTO. user.Roles must be non-null.
        /// </summary>
        public static UserDTO UserToDTO(User user)
        {
            var m = new UserDTO()
            {
                Id = user.Id,
                UserName = user.UserName,
                Email = user.Email,
                PhoneNumber = user.PhoneNumber,
                IsAdmin = user.IsAdmin,
                BrandId = user.Brand?.BrandId ?? string.Empty,
                Brand = BrandToDTO(user.Brand),
                Roles = user.Roles.Select(x => RoleToDTO(x) ?? new RoleDTO()).ToList(),
                FirstName = user.FirstName,
                LastName = user.LastName,
                AvatarUrl = user.AvatarUrl,
                JobDescription = user.JobDescription,
                UserStatus = user.UserStatus,
                IsEmployee = user.IsEmployee,
                EmpId = user.EmpId,
                PermissionLevelPOS = user.PermissionLevelPOS,
                IsMultitenant = user.IsMultitenant,
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null brand, so callers such as UserToDTO and RoleToDTO can pass a
        /// missing brand straight in. BrandId is turned into text with ToString.
        /// TertiaryDatabaseId, StoreKey and HasCorporateStore are not set here, so after a model to
        /// DTO to model round trip those hold whatever the DTO defaults give.
        /// </summary>
        public static BrandDTO? BrandToDTO(Brand? brand)
        {
            if (brand == null) return null;

            var m = new BrandDTO
            {
                BrandId = brand.BrandId.ToString(),
                Name = brand.Name,
                ContentFolderUrl = brand.ContentFolderUrl,
                WebSiteUrl = brand.WebSiteUrl,
                OnlineOrderingUrl = brand.OnlineOrderingUrl,
                PosUrlPrimary = brand.PosUrlPrimary,
                PosUrlSecondary = brand.PosUrlSecondary,
                PrimaryDatabaseId = brand.PrimaryDatabaseId,
                SecondaryDatabaseId = brand.SecondaryDatabaseId,
                StoreId = brand.StoreId,
                UpdatedById = brand.UpdatedById,
                UpdatedTime = brand.UpdatedTime,
                GrubHubId = brand.GrubHubId,
                Active =  brand.Active,
                Sharing = brand.Sharing,
                BrandFeatures = brand.BrandFeatures
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null DTO. Most fields are copied one for one, including
        /// TertiaryDatabaseId and StoreKey. HasCorporateStore is derived, not copied.
        /// </summary>
        public static Brand? BrandFromDTO(BrandDTO? brand)
        {
            if (brand == null) return null;

            var m = new Brand()
            {
                BrandId = brand.BrandId,
                Name = brand.Name,
                ContentFolderUrl = brand.ContentFolderUrl,
                WebSiteUrl = brand.WebSiteUrl,
                OnlineOrderingUrl = brand.OnlineOrderingUrl,
                PosUrlPrimary = brand.PosUrlPrimary,
                PosUrlSecondary = brand.PosUrlSecondary,
                PrimaryDatabaseId = brand.PrimaryDatabaseId,
                SecondaryDatabaseId = brand.SecondaryDatabaseId,
                TertiaryDatabaseId = brand.TertiaryDatabaseId,
                HasCorporateStore = brand.StoreId != null,
                UpdatedById = brand.UpdatedById,
                StoreId = brand.StoreId,
                StoreKey = brand.StoreKey,
                UpdatedTime = brand.UpdatedTime,
                GrubHubId = brand.GrubHubId,
                Active = brand.Active,
                Sharing = brand.Sharing,
                BrandFeatures = brand.BrandFeatures,
            };

            return m;
        }

        /// <summary>
        /// Same mapping as BrandFromDTO, but from the extended DTO: SharingGroups is also carried
        /// into BrandSharingGroups, while TertiaryDatabaseId is not set. HasCorporateStore follows
        /// the same StoreId-not-null rule.
        /// </summary>
        public static Brand? BrandFromDTOExt(BrandExtDTO? brand)
        {
            if (brand == null) return null;

            var m = new Brand()
            {
                BrandId = brand.BrandId,
                Name = brand.Name,
                ContentFolderUrl = brand.ContentFolderUrl,
                WebSiteUrl = brand.WebSiteUrl,
                OnlineOrderingUrl = brand.OnlineOrderingUrl,
                PosUrlPrimary = brand.PosUrlPrimary,
                PosUrlSecondary = brand.PosUrlSecondary,
                PrimaryDatabaseId = brand.PrimaryDatabaseId,
                SecondaryDatabaseId = brand.SecondaryDatabaseId,
                HasCorporateStore = brand.StoreId != null,
                UpdatedById = brand.UpdatedById,
                StoreId = brand.StoreId,
                StoreKey = brand.StoreKey,
                UpdatedTime = brand.UpdatedTime,
                GrubHubId = brand.GrubHubId,
                Active = brand.Active,
                Sharing = brand.Sharing,
                BrandFeatures = brand.BrandFeatures,
                BrandSharingGroups = brand.SharingGroups
            };

            return m;
        }

        /// <summary>
        /// Widens a simple user DTO into a full UserDTO. Brand is assigned as given, BrandId,
        /// IsMultitenant and other fields missing from this list keep the UserDTO defaults, and
        /// user.Roles must be non-null.
        /// </summary>
        public static UserDTO UserSimpleToDTO(UserSimpleDTO user)
        {
            var m = new UserDTO()
            {
                Id = user.Id,
                UserName = user.UserName,
                Email = user.Email,
                PhoneNumber = user.PhoneNumber,
                IsAdmin = user.IsAdmin,
                IsEmployee = user.IsEmployee,
                Brand = user.Brand,
                Roles = user.Roles.Select(x => new RoleDTO { Id = x.Id, Name = x.Name, Description = x.Description, IsAdmin = x.IsAdmin, IsBrandAdmin = x.IsBrandAdmin }).ToList(),
                FirstName = user.FirstName,
                LastName = user.LastName,
                AvatarUrl = user.AvatarUrl,
                JobDescription = user.JobDescription,
                UserStatus = user.UserStatus,
                EmpId = user.EmpId,
                PermissionLevelPOS = user.PermissionLevelPOS
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null role. The nested brand goes through BrandToDTO, so a role
        /// without a brand gets a null Brand in the DTO.
        /// </summary>
        public static RoleDTO? RoleToDTO(Role? role)
        {
            if (role == null) return null;

            var m = new RoleDTO
            {
                Id = role.Id,
                Name = role.Name,
                Brand = BrandToDTO(role.Brand),
                RolePermissions = role.RolePermissions,
                Description = role.Description,
                IsAdmin = role.IsAdmin,
                IsBrandAdmin = role.IsBrandAdmin
            };

            return m;
        }

        /// <summary>
        /// The parameter is not marked nullable, but a null input still returns null, and
        /// UserFromDTO relies on that to replace null roles with blank ones. The brand goes through
        /// BrandFromDTO, so HasCorporateStore is derived from its StoreId.
        /// </summary>
        public static Role? RoleFromDTO(RoleDTO role)
        {
            if (role == null) return null; 

            var m = new Role()
            {
                Id = role.Id,
                Name = role.Name,
                Brand = BrandFromDTO(role.Brand),
                RolePermissions = role.RolePermissions,
                Description = role.Description,
                IsAdmin = role.IsAdmin,
                IsBrandAdmin = role.IsBrandAdmin
            }
        ;
            return m;
        }


        /// <summary>
        /// Builds the payload for saving a role. Permissions are reduced to RoleId and PermissionId
        /// pairs, IsBrandAdmin is not set, and role.RolePermissions must be non-null for the
        /// Select.
        /// </summary>
        public static RolePostDTO? RoleToRolePostDTO(Role? role)
        {
            if (role == null) return null;

            var m = new RolePostDTO
            {
                Id = role.Id,
                Name = role.Name,
                Brand = BrandToDTO(role.Brand),
                RolePermissions = role.RolePermissions.Select(x => new RolePermissionPostDTO
                {
                    RoleId = x.RoleId,
                    PermissionId = x.PermissionId
                }).ToList(),
                Description = role.Description,
                IsAdmin = role.IsAdmin
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null input; otherwise copies the id, name, connection string and
        /// primary flag unchanged.
        /// </summary>
        public static DaltatixDatabase? DaltatixDatabaseFromDTO(DaltatixDatabaseDTO? db)
        {
            if (db == null) return null; 

            var m = new DaltatixDatabase()
            {
                DatabaseId = db.DatabaseId,
                DbName = db.DbName,
                ConString = db.ConString,
                IsPrimary = db.IsPrimary
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null store. StoreFeatures is carried from the DTO here, while
        /// StoreToDTO does not set it, so features only travel from DTO to model.
        /// </summary>
        public static Store? StoreFromDTO(StoreDTO? store)
        {
            if (store == null) return null;

            var m = new Store()
            {
                StoreKey = store.StoreKey,
                BrandId = store.BrandId,
                StoreCode = store.StoreCode,
                Name = store.Name,
                Address1 = store.Address1,
                City = store.City,
                State = store.State,
                Zip = store.Zip,
                Country = store.Country,
                Nickname = store.Nickname,
                Phone = store.Phone,
                StatusId = store.StatusId,
                StoreFeatures = store.StoreFeatures,
                RegionId = store.RegionId,
                TimeZone = store.TimeZone,
                IsRemoteAccessEnabled = store.IsRemoteAccessEnabled
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null store and copies the same fields as StoreFromDTO except
        /// StoreFeatures.
        /// </summary>
        public static StoreDTO? StoreToDTO(Store? store)
        {
            if (store == null) return null;

            var m = new StoreDTO()
            {
                StoreKey = store.StoreKey,
                BrandId = store.BrandId,
                StoreCode = store.StoreCode,
                Name = store.Name,
                Address1 = store.Address1,
                City = store.City,
                State = store.State,
                Zip = store.Zip,
                Country = store.Country,
                Nickname = store.Nickname,
                Phone = store.Phone,
                StatusId = store.StatusId,
                RegionId = store.RegionId,
                TimeZone = store.TimeZone,
                IsRemoteAccessEnabled = store.IsRemoteAccessEnabled
            };

            return m;
        }

        /// <summary>
        /// A null banking model gives a null DTO; otherwise the four banking fields are copied
        /// unchanged.
        /// </summary>
        public static StoreBankingDTO? StoreBankingToDTO(StoreBanking? banking)
        {
            if (banking == null) return null;
            return new StoreBankingDTO
            {
                StoreKey = banking.StoreKey,
                AccountNumber = banking.AccountNumber,
                RoutingNumber = banking.RoutingNumber,
                BankName = banking.BankName
            };
        }

        /// <summary>
        /// Unlike StoreBankingToDTO, a null DTO gives a new empty StoreBanking, so callers never
        /// receive null from this method.
        /// </summary>
        public static StoreBanking StoreBankingFromDTO(StoreBankingDTO? banking)
        {
            if (banking == null) return new StoreBanking();
            return new StoreBanking
            {
                StoreKey = banking.StoreKey,
                AccountNumber = banking.AccountNumber,
                RoutingNumber = banking.RoutingNumber,
                BankName = banking.BankName
            };
        }
        
        /// <summary>
        /// Returns null for a null feature. feature.FeaturePermissions must be non-null, and each
        /// entry is rebuilt keeping only PermissionId.
        /// </summary>
        public static Feature? FeatureFromDTO(FeatureDTO? feature)
        {
            if (feature == null) return null;

            var m = new Feature()
            {
                FeatureId = feature.FeatureId,
                Name = feature.Name,
                BrandLevel = feature.BrandLevel,
                MonthlyCost = feature.MonthlyCost,
                GLCode = feature.GLCode,
                ProviderType = feature.ProviderType,
                FeaturePermissions = feature.FeaturePermissions.Select(x => new FeaturePermission()
                {
                    PermissionId = x.PermissionId
                }).ToList(),
            };

            return m;
        }  

        /// <summary>
        /// Returns null for a null input; otherwise copies the id, name and both alpha codes.
        /// </summary>
        public static Country? CountryFromDTO(CountryDTO? country)
        {
            if (country == null) return null;

            var m = new Country()
            {
                CountryId = country.CountryId,
                Name = country.Name,
                Alpha2 = country.Alpha2,
                Alpha3 = country.Alpha3
            };

            return m;
        }  
        
        /// <summary>
        /// Returns null for a null input; SortIndex is copied so callers can keep the order the DTO
        /// gave.
        /// </summary>
        public static Timezone? TimezoneFromDTO(TimezoneDTO? tz)
        {
            if (tz == null) return null;

            var m = new Timezone()
            {
                TimezoneId = tz.TimezoneId,
                Name = tz.Name,
                SortIndex = tz.SortIndex,
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null input; CountryId links the region to a Country from
        /// CountryFromDTO.
        /// </summary>
        public static Region? RegionFromDTO(RegionDTO? reg)
        {
            if (reg == null) return null;
            var m = new Region()
            {
                RegionId = reg.RegionId,
                Name = reg.Name,
                CountryId = reg.CountryId,
                Abbr = reg.Abbr
            };

            return m;
        }
        
        /// <summary>
        /// Returns null for a null input; the direction fields are copied as given, with nothing
        /// derived from CultureCode.
        /// </summary>
        public static Culture? CultureFromDTO(CultureDTO? cult)
        {
            if (cult == null) return null;

            var m = new Culture()
            {
                CultureCode = cult.CultureCode,
                Name = cult.Name,
                RightToLeft = cult.RightToLeft,
                SortingIndex = cult.SortingIndex,
                Direction = cult.Direction
            };

            return m;
        }

        /// <summary>
        /// Returns null for a null group; the per-language Names collection is assigned as given.
        /// </summary>
        public static LocalizedPriceGroup? PriceGroupConverter(PriceGroupDTO? grp)
        {
            if (grp == null)
                return null;
            var m = new LocalizedPriceGroup()
            {
                PriceGroupId = grp.PriceGroupId,
                IsDefault = grp.IsDefault,
                Names = grp.Names
            };
            return m;
        }

        /// <summary>
        /// Returns null for a null survey. culture is used only to build the localized SurveyType,
        /// and surv.SurveyType must be non-null because its members are read with no check. BrandId
        /// is turned into text with ToString, and the body goes through SurveyBodyFromDTO, which
        /// gives an empty body for a null one.
        /// </summary>
        public static Survey? SurveyFromDTO(SurveyDTO? surv, string culture)
        {
            if (surv == null) return null;
            var m = new Survey()
            {
                SurveyId = surv.SurveyId,
                BrandId = surv.BrandId.ToString(),
                Name = surv.Name,
                SurveyTypeId = surv.SurveyTypeId,
                SurveyType = new SurveyType(new SurveyType() { SurveyTypeId = surv.SurveyType.SurveyTypeId, Names = surv.SurveyType.Names }, culture),
                IsActive = surv.IsActive,
                Delay = surv.Delay,
                InviteEmailTemplateId = surv.InviteEmailTemplateId,
                ReminderEmailTemplateId = surv.ReminderEmailTemplateId,
                ResponseEmailTemplateId = surv.ResponseEmailTemplateId,
                ExpiresIn = surv.ExpiresIn,
                NextInviteCompletedDays = surv.NextInviteCompletedDays,
                NextInviteViewedDays = surv.NextInviteViewedDays,
                ReminderEmailDays = surv.ReminderEmailDays,
                StartDate = surv.StartDate,
                TriggerHierarchyId = surv.TriggerHierarchyId,
                ExceptionHierarchyId = surv.ExceptionHierarchyId,
                SingleUsePromo = surv.SingleUsePromo,
                AutoApply = surv.AutoApply,
                IncentivesHierarchyId = surv.IncentivesHierarchyId,
                EndDate = surv.EndDate,
                MenuItemBased = surv.MenuItemBased,
                IsLateDelivery = surv.IsLateDelivery,
                Body = SurveyBodyFromDTO(surv.Body),

                DeliveryMethods = surv.DeliveryMethods,
                OrderTypes = surv.OrderTypes,
                SurveyOrderSources = surv.OrderSources,
                OrderServingMethods = surv.OrderServingMethods,
                SurveyCustomerTypes = surv.CustomerTypes,
                Items = surv.Items,
                Stores = surv.Stores,

                InviteText = surv.InviteText,
                MessageReceipt = surv.MessageReceipt,
                ReminderText = surv.ReminderText,
                ResponseText = surv.ResponseText,
                Incentives = surv.Incentives
            };
            return m;
        }

        /// <summary>
        /// Reverse of SurveyFromDTO. There is no null check, so a null survey throws. s.Body must
        /// be non-null because SurveyBodyToDTO reads its Items with no check, and Incentives is not
        /// set on the DTO.
        /// </summary>
        public static SurveyDTO SurveyToDTO(Survey s)
        {
            var dto = new SurveyDTO()
            {
                SurveyId = s.SurveyId,
                BrandId = s.BrandId,
                Name = s.Name,
                SurveyTypeId = s.SurveyTypeId,
                SurveyType = s.SurveyType,
                IsActive = s.IsActive,
                Delay = s.Delay,
                ExpiresIn = s.ExpiresIn,
                NextInviteCompletedDays = s.NextInviteCompletedDays,
                NextInviteViewedDays = s.NextInviteViewedDays,
                ReminderEmailDays = s.ReminderEmailDays,
                StartDate = s.StartDate,
                TriggerHierarchyId = s.TriggerHierarchyId,
                ExceptionHierarchyId = s.ExceptionHierarchyId,
                SingleUsePromo = s.SingleUsePromo,
                AutoApply = s.AutoApply,
                IncentivesHierarchyId = s.IncentivesHierarchyId,
                InviteEmailTemplateId = s.InviteEmailTemplateId,
                ReminderEmailTemplateId = s.ReminderEmailTemplateId,
                ResponseEmailTemplateId = s.ResponseEmailTemplateId,
                MenuItemBased = s.MenuItemBased,
                IsLateDelivery = s.IsLateDelivery,
                EndDate = s.EndDate,
                Body = SurveyBodyToDTO(s.Body),

                DeliveryMethods = s.DeliveryMethods,
                OrderSources = s.SurveyOrderSources,
                OrderServingMethods = s.OrderServingMethods,
                OrderTypes = s.OrderTypes,
                Items = s.Items,
                CustomerTypes = s.SurveyCustomerTypes,
                Stores = s.Stores,

                InviteText = s.InviteText,
                MessageReceipt = s.MessageReceipt,
                ReminderText = s.ReminderText,
                ResponseText = s.ResponseText,
            };
            return dto;
        }

        /// <summary>
        /// A null body gives a new empty SurveyBody, not null, so SurveyFromDTO always sets a body.
        /// b.Items must be non-null. An item whose Type matches no branch in SurveyBodyItemFromDTO
        /// becomes a null entry in the list.
        /// </summary>
        public static SurveyBody? SurveyBodyFromDTO(SurveyBodyDTO? b)
        {
            if(b == null) return new SurveyBody();
            return new SurveyBody()
            {
                Items = b.Items.Select(x => SurveyBodyItemFromDTO(x)).ToList(),
            };
        }

        /// <summary>
        /// Chooses the model type from the item's Type tag and casts with as. i is not
        /// null-checked, so null throws at the Type read. If the tag does not match the runtime
        /// class, the as cast yields null and the next member access throws. Question-bearing items
        /// convert their question with SurveyQuestionFromDTO.
        /// </summary>
        public static SurveyBodyItem? SurveyBodyItemFromDTO(SurveyBodyItemDTO? i)
        {
            if (i.Type == BodyItemType.SurveyBodyItem_PageBreak) 
                return new SurveyBodyItem_PageBreak();

            if (i.Type == BodyItemType.SurveyBodyItem_Title) 
                return new SurveyBodyItem_Title() { Names = (i as SurveyBodyItem_TitleDTO).Names };

            if (i.Type == BodyItemType.SurveyBodyItem_Description) 
                return new SurveyBodyItem_Description() { Names = (i as SurveyBodyItem_DescriptionDTO).Names };

            if (i.Type == BodyItemType.FollowUpQuestionTrigger)
            {
                var s = new FollowUpQuestionTrigger();
                var a = i as FollowUpQuestionTriggerDTO;
                // The trigger's question is converted, while TriggeredAnswer and Condition are
                // copied as they are.
                s.Question = SurveyQuestionFromDTO(a.Question);
                s.TriggeredAnswer = a.TriggeredAnswer;
                s.Condition = a.Condition;
                return s;
            }
            if (i.Type == BodyItemType.SurveyQuestion)
            {
                var s = new SurveyBodyItem_Question();
                var a = i as SurveyBodyItem_QuestionDTO;
                s.Question = SurveyQuestionFromDTO(a.Question);
                s.HasTriggers = a.HasTriggers;
                // Triggers are read only when HasTriggers is exactly true; false or null gives an
                // empty list. Each trigger recurses through this method; an entry that is not a
                // FollowUpQuestionTriggerDTO becomes null through as and then throws at the Type
                // check.
                s.Triggers = a.HasTriggers == true ? a.Triggers.Select(x => SurveyBodyItemFromDTO(x as FollowUpQuestionTriggerDTO)).ToList() : new List<SurveyBodyItem>();
                return s;
            }
            if (i.Type == BodyItemType.QuestionsBlock)
            {
                var s = new SurveyBodyItem_QuestionsBlock();
                var a = i as SurveyBodyItem_QuestionsBlockDTO;
                s.IsRandomSort = a.IsRandomSort;
                s.MaxQuestions = a.MaxQuestions;
                // Each block entry recurses as a question item. a.QuestionItems must be non-null,
                // and the output keeps the input order.
                s.QuestionItems = a.QuestionItems.Select(x => SurveyBodyItemFromDTO(x as SurveyBodyItem_QuestionDTO)).ToList();
                return s;
            }

            // A Type with no branch here yields null, not an exception.
            return null;
        }

        /// <summary>
        /// b and b.Items must be non-null; each item goes through SurveyBodyItemToDTO, and
        /// unmatched types become null entries.
        /// </summary>
        public static SurveyBodyDTO SurveyBodyToDTO(SurveyBody b)
        {
            return new SurveyBodyDTO()
            {
                Items = b.Items.Select(x => SurveyBodyItemToDTO(x)).ToList(),
            };
        }

        /// <summary>
        /// Mirror of SurveyBodyItemFromDTO that chooses the DTO type from the model's Type tag,
        /// with the same as-cast rules. i is not null-checked. Question items also set QuestionId
        /// next to the nested question.
        /// </summary>
        public static SurveyBodyItemDTO? SurveyBodyItemToDTO(SurveyBodyItem i)
        {
            if (i.Type == BodyItemType.SurveyBodyItem_PageBreak)
                return new SurveyBodyItem_PageBreakDTO();
            if (i.Type == BodyItemType.SurveyBodyItem_Title)
                return new SurveyBodyItem_TitleDTO() { Names = (i as SurveyBodyItem_Title).Names  };
            if (i.Type == BodyItemType.SurveyBodyItem_Description)
                return new SurveyBodyItem_DescriptionDTO() { Names = (i as SurveyBodyItem_Description).Names };
            if (i.Type == BodyItemType.FollowUpQuestionTrigger)
            {
                var s = new FollowUpQuestionTriggerDTO();
                var a = i as FollowUpQuestionTrigger;
                s.Question = SurveyQuestionToDTO(a.Question);
                // QuestionId is read from the converted question, so a null a.Question makes
                // SurveyQuestionToDTO return null and this line throw.
                s.QuestionId = s.Question.SurveyQuestionId;
                s.TriggeredAnswer = a.TriggeredAnswer;
                s.Condition = a.Condition;
                return s;
            }
            if (i.Type == BodyItemType.SurveyQuestion)
            {
                var s = new SurveyBodyItem_QuestionDTO();
                var a = i as SurveyBodyItem_Question;
                s.Question = SurveyQuestionToDTO(a.Question);
                // Here QuestionId is read from the model question directly, so a null a.Question
                // throws on this line.
                s.QuestionId = a.Question.SurveyQuestionId;
                s.HasTriggers = a.HasTriggers;
                // Triggers are built only when HasTriggers is exactly true, otherwise the list is
                // empty; each one recurses as a FollowUpQuestionTrigger.
                s.Triggers = (a.HasTriggers == true ? a.Triggers.Select(x => SurveyBodyItemToDTO(x as FollowUpQuestionTrigger)).ToList() : new List<SurveyBodyItemDTO>());
                return s;
            }
            if (i.Type == BodyItemType.QuestionsBlock)
            {
                var s = new SurveyBodyItem_QuestionsBlockDTO();
                var a = i as SurveyBodyItem_QuestionsBlock;
                s.IsRandomSort = a.IsRandomSort;
                s.MaxQuestions = a.MaxQuestions;
                // Block entries recurse as question items; a non-question entry becomes null
                // through as and then throws at its Type check.
                s.QuestionItems = a.QuestionItems.Select(x => SurveyBodyItemToDTO(x as SurveyBodyItem_Question)).ToList();
                return s;
            }

            return null;
        }

        /// <summary>
        /// A null DTO gives a new empty group, not null. A missing selection type is replaced by a
        /// new SurveyAnswerSelectionTypeDTO, so the model always holds one. BrandId is turned into
        /// text, and surv.Answers must be non-null for ListSurveyAnswerFromDTO.
        /// </summary>
        public static SurveyAnswerGroup SurveyAnswerGroupFromDTO(SurveyAnswerGroupDTO? surv)
        {
            if (surv == null) 
                return new SurveyAnswerGroup();

            return new SurveyAnswerGroup()
            {
                BrandId = surv.BrandId.ToString(),
                Name = surv.Name,
                SurveyAnswerGroupId = surv.SurveyAnswerGroupId,
                SurveyAnswerSelectionType = surv.SurveyAnswerSelectionType ?? new SurveyAnswerSelectionTypeDTO(),
                SurveyAnswerSelectionTypeId = surv.SurveyAnswerSelectionTypeId,
                IsActive = surv.IsActive,
                AnswersDirection = surv.AnswersDirection,
                Answers = ListSurveyAnswerFromDTO(surv.Answers),
            };
        }

        /// <summary>
        /// Returns null for a null group. surv.Answers must be non-null; they go through
        /// ListSurveyAnswerToDTO, which keeps each AnswerId.
        /// </summary>
        public static SurveyAnswerGroupDTO? SurveyAnswerGroupToDTO(SurveyAnswerGroup? surv)
        {
            if (surv == null)
                return null;

            return new SurveyAnswerGroupDTO()
            {
                BrandId = surv.BrandId,
                Answers = ListSurveyAnswerToDTO(surv.Answers),
                IsActive = surv.IsActive,
                AnswersDirection = surv.AnswersDirection,
                Name = surv.Name,
                SurveyAnswerGroupId = surv.SurveyAnswerGroupId,
                SurveyAnswerSelectionType = surv.SurveyAnswerSelectionType,
                SurveyAnswerSelectionTypeId = surv.SurveyAnswerSelectionTypeId
            };
        }

        /// <summary>
        /// Returns null for a null DTO. BrandId is turned into text with ToString.
        /// SurveyAnswerGroup and the filter lists are assigned as they are, not through
        /// SurveyAnswerGroupFromDTO.
        /// </summary>
        public static SurveyQuestion? SurveyQuestionFromDTO(SurveyQuestionDTO? surv)
        {
            if (surv == null)
                return null;

            return new SurveyQuestion()
            {
                BrandId = surv.BrandId.ToString(),
                Descriptions = surv.Descriptions,
                IsActive = surv.IsActive,
                IsRequired = surv.IsRequired,
                MenuItemBased = surv.MenuItemBased,
                SurveyAnswerGroup = surv.SurveyAnswerGroup,
                SurveyAnswerGroupId = surv.SurveyAnswerGroupId,
                SurveyQuestionType = surv.SurveyQuestionType,
                SurveyQuestionTypeId = surv.SurveyQuestionTypeId,
                SurveyQuestionId = surv.SurveyQuestionId,
                SurveyOrderSources = surv.SurveyOrderSources,
                OrderServingMethods = surv.OrderServingMethods,
                OrderTypes = surv.OrderTypes,
                Items = surv.Items
            };
        }

        /// <summary>
        /// Returns null for a null question, which makes the FollowUpQuestionTrigger branch in
        /// SurveyBodyItemToDTO throw when it reads the id. The answer group and lists are assigned
        /// as they are.
        /// </summary>
        public static SurveyQuestionDTO? SurveyQuestionToDTO(SurveyQuestion? q)
        {
            if (q == null)
                return null;

            return new SurveyQuestionDTO()
            {
                SurveyQuestionId = q.SurveyQuestionId,
                BrandId = q.BrandId,
                IsActive = q.IsActive,
                SurveyAnswerGroupId = q.SurveyAnswerGroupId,
                SurveyAnswerGroup = q.SurveyAnswerGroup,
                MenuItemBased = q.MenuItemBased,
                IsRequired = q.IsRequired,
                SurveyQuestionTypeId = q.SurveyQuestionTypeId,
                SurveyQuestionType = q.SurveyQuestionType,
                Descriptions = q.Descriptions,
                SurveyOrderSources = q.SurveyOrderSources,
                OrderServingMethods = q.OrderServingMethods,
                OrderTypes= q.OrderTypes,
                Items = q.Items


            };
        }

        /// <summary>
        /// Returns null for a null answer. Only Names and BrandId are set, so SurveyAnswerId keeps
        /// the DTO default; ListSurveyAnswerToDTO is the mapper that carries the id.
        /// </summary>
        public static SurveyAnswerDTO? SurveyAnswerToDTO(SurveyAnswer? surv)
        {
            if (surv == null)
                return null;

            return new SurveyAnswerDTO()
            {                
                Names = surv.Names,
                BrandId = surv.BrandId,
            };
        }

        /// <summary>
        /// Returns null for a null DTO. A missing SurveyAnswerId becomes 0. Names is copied into a
        /// new list with ToList and must be non-null. LocalizedText is filled once here from the
        /// names for the given culture.
        /// </summary>
        public static SurveyAnswer? SurveyAnswerFromDTO(SurveyAnswerDTO surv,string culture)
        {
            if (surv == null) return null;
            return new SurveyAnswer()
            {
                AnswerId = surv.SurveyAnswerId is not null ? (int)surv.SurveyAnswerId : 0,
                Names = surv.Names.ToList(),
                BrandId = surv.BrandId,
                LocalizedText = Localizer.Localize(surv.Names, culture),
            };
        }

        /// <summary>
        /// The sequence must be non-null. Each answer is mapped with its AnswerId placed in
        /// SurveyAnswerId, so the server can tell existing answers apart from each other.
        /// </summary>
        public static List<SurveyAnswerDTO> ListSurveyAnswerToDTO(IEnumerable<SurveyAnswer> surv)
        {
            return surv.Select(x => new SurveyAnswerDTO()
            {
                BrandId = x.BrandId,
                Names = x.Names,
                SurveyAnswerId = x.AnswerId
            }).ToList();
        }
        /// <summary>
        /// A null SurveyAnswerId becomes AnswerId 0. Names is copied into a new list, and
        /// LocalizedText is not set here, unlike SurveyAnswerFromDTO.
        /// </summary>
        public static List<SurveyAnswer> ListSurveyAnswerFromDTO(IEnumerable<SurveyAnswerDTO> surv)
        {
            return surv.Select(x => new SurveyAnswer()
            {
                BrandId = x.BrandId,
                Names = x.Names.ToList(),
                AnswerId = x.SurveyAnswerId ?? 0
            }).ToList();
        }

        /// <summary>
        /// Returns null for a null DTO. The DTO's Threshold and three DonationAmt values go into
        /// the model's Dec-suffixed properties, and IsRequired and IsActive are copied as well.
        /// </summary>
        public static Donation? DonationFromDTO(DonationDTO? don)
        {
            if (don == null)
                return null;

            var m = new Donation()
            {
                BrandId = don.BrandId,
                DonationId = don.DonationId,
                Names = don.Names,
                Descriptions = don.Descriptions,
                ThresholdDec = don.Threshold,
                DonationAmt1Dec = don.DonationAmt1,
                DonationAmt2Dec = don.DonationAmt2,
                DonationAmt3Dec = don.DonationAmt3,
                StartDate = don.StartDate,
                EndDate = don.EndDate,
                IsOnline = don.IsOnline,
                IsOnPos = don.IsOnPos,
                IsRounded = don.IsRounded,
                ImgUrl = don.ImgUrl,
                RedirectUrl = don.RedirectUrl,
                IsDeleted = don.IsDeleted,
                IsRequired = don.IsRequired,
                IsActive = don.IsActive

            };
            return m;
        }

        /// <summary>
        /// The return type is not marked nullable, yet a null donation returns null. IsRequired and
        /// IsActive are not set on the DTO.
        /// </summary>
        public static DonationDTO DonationToDTO(Donation? don)
        {

            if (don == null)
                return null;

            var m = new DonationDTO()
            {
                BrandId = don.BrandId,
                DonationId = don.DonationId,
                Names = don.Names,
                Descriptions = don.Descriptions,
                Threshold = don.ThresholdDec,
                DonationAmt1 = don.DonationAmt1Dec,
                DonationAmt2 = don.DonationAmt2Dec,
                DonationAmt3 = don.DonationAmt3Dec,
                StartDate = don.StartDate is not null ? (DateTime)don.StartDate : default(DateTime),
                EndDate = don.EndDate is not null ? (DateTime)don.EndDate : default(DateTime),
                IsOnline = don.IsOnline,
                IsOnPos = don.IsOnPos,
                IsRounded = don.IsRounded,
                ImgUrl = don.ImgUrl,
                RedirectUrl = don.RedirectUrl,
                IsDeleted = don.IsDeleted,
            };
            return m;
        }


        /// <summary>
        /// Builds the create payload for one body item. Questions are referenced only by
        /// SurveyQuestionId, not as nested objects, so a.Question must be non-null in the trigger
        /// and question branches. The Type tag and as-cast rules are the same as in
        /// SurveyBodyItemToDTO, and an unmatched Type gives null.
        /// </summary>
        public static SurveyBodyItem_CreateDTO? SurveyBodyItem_CreateToDTO(SurveyBodyItem i)
        {
            if (i.Type == BodyItemType.SurveyBodyItem_PageBreak)
                return new SurveyBodyItem_PageBreak_CreateDTO();
            if (i.Type == BodyItemType.SurveyBodyItem_Title)
                return new SurveyBodyItem_Title_CreateDTO() { Names = (i as SurveyBodyItem_Title).Names };
            if (i.Type == BodyItemType.SurveyBodyItem_Description)
                return new SurveyBodyItem_Description_CreateDTO() { Names = (i as SurveyBodyItem_Description).Names };
            if (i.Type == BodyItemType.FollowUpQuestionTrigger)
            {
                var s = new FollowUpQuestionTrigger_CreateDTO();
                var a = i as FollowUpQuestionTrigger;
                s.QuestionId = a.Question.SurveyQuestionId;
                s.TriggeredAnswer = a.TriggeredAnswer;
                s.Condition = a.Condition;
                return s;
            }
            if (i.Type == BodyItemType.SurveyQuestion)
            {
                var s = new SurveyBodyItem_Question_CreateDTO();
                var a = i as SurveyBodyItem_Question;
                s.QuestionId = a.Question.SurveyQuestionId;
                s.HasTriggers = a.HasTriggers;
                // Triggers are built only when HasTriggers is exactly true; each one recurses into
                // this overload as a FollowUpQuestionTrigger.
                s.Triggers = a.HasTriggers == true ? a.Triggers.Select(x => SurveyBodyItem_CreateToDTO(x as FollowUpQuestionTrigger)).ToList() : new List<SurveyBodyItem_CreateDTO>();
                return s;
            }
            if (i.Type == BodyItemType.QuestionsBlock)
            {
                var s = new SurveyBodyItem_QuestionsBlock_CreateDTO();
                var a = i as SurveyBodyItem_QuestionsBlock;
                s.IsRandomSort = a.IsRandomSort;
                s.MaxQuestions = a.MaxQuestions;
                s.QuestionItems = a.QuestionItems.Select(x => SurveyBodyItem_CreateToDTO(x as SurveyBodyItem_Question)).ToList();
                return s;
            }

            return null;
        }

        /// <summary>
        /// Overload for a whole body: null gives null. Each element of b.Items has the static type
        /// SurveyBodyItem, so the lambda calls the item overload above and not this one.
        /// </summary>
        public static SurveyBody_CreateDTO? SurveyBodyItem_CreateToDTO(SurveyBody? b)
        {
            if (b == null) return null;
            return new SurveyBody_CreateDTO()
            {
                Items = b.Items.Select(x => SurveyBodyItem_CreateToDTO(x)).ToList(),
            };
        }

        /// <summary>
        /// The return type is not marked nullable, yet a null incentive returns null. data must be
        /// non-null, with DefaultEmailTemplates and Coupons set. The three templates and the coupon
        /// are looked up by id in data, and each is null when nothing matches.
        /// </summary>
        public static SurveyIncentive SurveyIncentiveFromDTO(SurveyIncentive_CreateDTO? s, SurveyEditDataDTO data, string culture)
        {
            if (s == null) return null;

            var m = new SurveyIncentive()
            {
                SurveyIncentiveId = s.SurveyIncentiveId,
                CouponId = s.CouponId,
                Descriptions = s.LocalizedDescriptions,
                InviteEmailTemplateId = s.InviteEmailTemplateId,
                ReminderEmailTemplateId = s.ReminderEmailTemplateId,
                ResponseEmailTemplateId = s.ResponseEmailTemplateId,
                IsAutoApply = s.IsAutoApply,
                ExpireDays = s.ExpireDays,
                StoreHierarchyId = s.StoreHierarchyId,
                IsDefault = s.IsDefault,
                StoreKeys = s.StoreKeys
            };

            // The default templates are first narrowed to the invite template type ids in Consts,
            // then the first with the matching id is taken. For example, a matching id whose type
            // is in the reminder set gives a null InviteTemplate.
            m.InviteTemplate = data.DefaultEmailTemplates.Where(x => Lib_Common.Shared.Consts.SURVEY_INVITE_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId)).ToList()
                .FirstOrDefault(x => x.Id == s.InviteEmailTemplateId);
            m.ReminderTemplate = data.DefaultEmailTemplates.Where(x => Lib_Common.Shared.Consts.SURVEY_REMINDER_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId)).ToList()
                .FirstOrDefault(x => x.Id == s.ReminderEmailTemplateId);
            m.ResponseTemplate = data.DefaultEmailTemplates.Where(x => Lib_Common.Shared.Consts.SURVEY_COMPLETION_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId)).ToList()
                .FirstOrDefault(x => x.Id == s.ResponseEmailTemplateId);

            // Every coupon in data is projected to a culture-aware Coupon holding only its id,
            // names and price point group, then the first whose CouponId matches is chosen. The
            // trailing ?? null does not change the result.
            m.Coupon = data.Coupons.Select(x => new Coupon(culture)
            {
                CouponId = x.CouponId,
                Names = x.Names,
                PricePointGroupId = x.PricePointGroupId
            }).ToList().FirstOrDefault(x => x.CouponId == s.CouponId) ?? null;

            // A null or zero ExpireDays gives a default pair, with key 0 and a null text.
            // Otherwise the value is cast to short and paired with a label: 1 gives (1, "1 Day")
            // and 7 gives (7, "7 Days").
            m.Days = s.ExpireDays != null && s.ExpireDays != 0 ? new KeyValuePair<short, string>((short)s.ExpireDays, s.ExpireDays == 1 ? s.ExpireDays + " Day" : s.ExpireDays + " Days") : default;

            return m;
        }

        /// <summary>
        /// There is no null check, so a null DTO throws; ParentId is copied so callers can rebuild
        /// the menu tree.
        /// </summary>
        public static AppMenuItem AppMenuItemFromDTO(AppMenuItemDTO i)
        {
            return new AppMenuItem()
            {
                Id = i.Id,
                Caption = i.Caption,
                IconUrl = i.IconUrl,
                IconCss = i.IconCss,
                ComponentUrl = i.ComponentUrl,
                Expanded = i.Expanded,
                ParentId = i.ParentId
            };
        }

        /// <summary>
        /// Returns null for a null campaign. Several fields are renamed: Stores to StoreKeys,
        /// Status to CampaignStatus, CommunicationMethod to CommMethod, OrderedInStartDate to
        /// OrderInStartDate and OrderedInLastDate to OrderInEndDate.
        /// </summary>
        public static Campaign? CampaignFromDTO(CampaignDTO? camp)
        {
            if (camp == null)
                return null;
            var m = new Campaign()
            {
                CampaignId = camp.CampaignId,
                BrandId = camp.BrandId,
                StoreKeys = camp.Stores,
                CouponId = camp.CouponId,
                Name = camp.Name,
                CouponExpiration = camp.CouponExpiration,
                HierarchyId = camp.HierarchyId,
                IsOrderedIn = camp.IsOrderedIn,
                OrderedInId = camp.OrderedInId,
                OrderedInLastDays = camp.OrderedInLastDays,
                DeliveryTime = camp.DeliveryTime,
                EmailTemplateId = camp.EmailTemplateId,
                IsActive = camp.IsActive,
                DeliveryConfigTypeId = camp.DeliveryConfigTypeId,
                DeliveryConfig = camp.DeliveryConfig,
                CampaignStatus = camp.Status,
                CommMethod = camp.CommunicationMethod,
                CustomerTypesByte = camp.CustomerTypes.Select(x => x.CustomerTypeId).ToArray(),
                TextMessage = camp.TextMessage,
                CouponCode = camp.CouponCode,
                OrderInStartDate = camp.OrderedInStartDate,
                OrderInEndDate = camp.OrderedInLastDate,
                DaysRangeStart = camp.DaysRangeStart,
                DaysRangeEnd = camp.DaysRangeEnd,
                EmailService = camp.EmailService
            };
            return m;
        }

        /// <summary>
        /// A null DTO gives a blank Coupon built with the culture, so this never returns null.
        /// LocalizedDescription is computed once from the descriptions for that culture and is not
        /// kept in sync if Descriptions changes later.
        /// </summary>
        public static Coupon? CouponFromDTO(CouponDTO? coupon, string culture)
        {
            if (coupon == null)
                return new Coupon(culture);

            var m = new Coupon(culture)
            {
                CouponId = coupon.CouponId,
                Names = coupon.Names,
                Descriptions = coupon.Descriptions,
                LocalizedDescription = Localizer.LocalizeDescription(coupon.Descriptions, culture),
                StartDate = coupon.StartDate,
                EndDate = coupon.EndDate,
                CouponAvailabilities = coupon.CouponAvailabilities,
                IsAutoApply = coupon.IsAutoApply,
                IsHidden = coupon.IsHidden,
                IsOfferedInStore = coupon.IsOfferedInStore,
                IsOfferedOnline = coupon.IsOfferedOnline,
                IsOnlyAvailableApp = coupon.IsOnlyAvailableApp,
                IsProfileRequired = coupon.IsProfileRequired,
                NoOfActiveStores = coupon.NoOfActiveStores,
                Discount = coupon.Discount,
                PricePointGroupId = coupon.PricePointGroupId
            };
            return m;
        }

        /// <summary>
        /// A null coupon gives a new empty CouponDTO, not null. The culture-derived
        /// LocalizedDescription is not sent back, because the DTO carries only the raw Names and
        /// Descriptions.
        /// </summary>
        public static CouponDTO CouponToDTO(Coupon? coupon)
        {
            if (coupon == null)
                return new CouponDTO();

            var m = new CouponDTO()
            {
                CouponId = coupon.CouponId,
                Names = coupon.Names,
                Descriptions = coupon.Descriptions,
                StartDate = coupon.StartDate,
                EndDate = coupon.EndDate,
                CouponAvailabilities = coupon.CouponAvailabilities,
                IsAutoApply = coupon.IsAutoApply,
                IsHidden = coupon.IsHidden,
                IsOfferedInStore = coupon.IsOfferedInStore,
                IsOfferedOnline = coupon.IsOfferedOnline,
                IsOnlyAvailableApp = coupon.IsOnlyAvailableApp,
                IsProfileRequired = coupon.IsProfileRequired,
                NoOfActiveStores = coupon.NoOfActiveStores,
                Discount = coupon.Discount,
                PricePointGroupId = coupon.PricePointGroupId
            };
            return m;
        }

        /// <summary>
        /// dto is not null-checked, so a null input throws at the first member read. The push
        /// header fields and Data are copied as given. The two localized strings become empty when
        /// any link in the Data chain is null.
        /// </summary>
        public static CouponPushFE CouponPushFromDTO(Lib_Common.Shared.Dto.PushTypedDTO<Lib_Common.Shared.DataPush.CouponPushMeta, Lib_Common.Shared.DataPush.CouponPushInfo>? dto, string culture)
        {
            var m = new CouponPushFE()
            {
                PushId = dto.PushId,
                BrandId = dto.BrandId,
                PushType = dto.PushType,
                CreatedDate = dto.CreatedDate,
                CreatedBy = dto.CreatedBy,
                CreatedByUserName = dto.CreatedByUserName,
                DestinationHierarchyId = dto.DestinationHierarchyId,
                DestinationStoresList = dto.DestinationStoresList,
                Status = dto.Status,
                ScheduledDate = dto.ScheduledDate,
                ExecutionError = dto.ExecutionError,
                Description = dto.Description,
                ExecutedDate = dto.ExecutedDate,
                Data = dto.Data,
                LocalizedCouponName = dto.Data?.Object?.Coupon != null ? Localizer.Localize(dto.Data.Object.Coupon.Names, culture) : string.Empty,
                LocalizedCouponDescription = dto.Data?.Object?.Coupon?.Descriptions != null ? Localizer.LocalizeDescription(dto.Data.Object.Coupon.Descriptions, culture) : string.Empty
            };
            return m;
        }

        /// <summary>
        /// Same header mapping as CouponPushFromDTO, and dto must also be non-null here.
        /// PriceGroupName is localized from the price group's Names for the culture, and it is an
        /// empty string when Data, Object, PriceGroup or Names is null.
        /// </summary>
        public static PricePushFE PricePushFromDTO(Lib_Common.Shared.Dto.PushTypedDTO<Lib_Common.Shared.DataPush.PricePushMeta, Lib_Common.Shared.DataPush.PricePushInfo>? dto, string culture)
        {
            var m = new PricePushFE()
            {
                PushId = dto.PushId,
                BrandId = dto.BrandId,
                PushType = dto.PushType,
                CreatedDate = dto.CreatedDate,
                CreatedBy = dto.CreatedBy,
                CreatedByUserName = dto.CreatedByUserName,
                DestinationHierarchyId = dto.DestinationHierarchyId,
                DestinationStoresList = dto.DestinationStoresList,
                Status = dto.Status,
                ScheduledDate = dto.ScheduledDate,
                ExecutionError = dto.ExecutionError,
                Description = dto.Description,
                ExecutedDate = dto.ExecutedDate,
                Data = dto.Data,
                PriceGroupName = dto.Data?.Object?.PriceGroup?.Names != null ? Localizer.Localize(dto.Data.Object.PriceGroup.Names, culture) : string.Empty
            };
            return m;
        }
    }
}
