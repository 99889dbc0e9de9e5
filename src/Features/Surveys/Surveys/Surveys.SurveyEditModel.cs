/*
 * Holds the survey edit form's model and the custom validation attributes that check its
 * incentives and body. SurveyEditModel extends the Survey model with form-bound lists, selections
 * and hierarchy choices, and keeps a reference to the Surveys component that hosts it. Each
 * attribute casts validationContext.ObjectInstance to SurveyEditModel, so they work only on that
 * model's properties. Body validation takes its messages from the host component's
 * ResourceLocalizer, while the incentive attributes use fixed English text. SelectedItems is read
 * live from the host's triggers component rather than stored.
 */
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Survey;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
	public partial class Surveys : LocalizedComponent
	{
		public delegate void SetToolBarDelegate();
		public delegate void RefreshSurveyStateDelegate();

		[AttributeUsage(AttributeTargets.Property)]
		public class SurveyIncentivesHierValidationAttribute : ValidationAttribute
		{
			public string DisplayName { get; set; } = string.Empty;
			protected override ValidationResult IsValid(object value, ValidationContext validationContext)
			{
				// The cast throws InvalidCastException if this attribute is placed on a property
				// of any other model type.
				var model = (SurveyEditModel)validationContext.ObjectInstance;

				var incentives = model.Incentives;

				if (incentives is null || !incentives.Any())
				{
					return ValidationResult.Success;
				}

				// Once at least one incentive exists, a hierarchy must be chosen; for example, one
				// incentive with a null IncentiveHierarchyObj gives the error below.
				if (model.IncentiveHierarchyObj is not null || incentives is null)
				{
					return ValidationResult.Success;
				}
				else
				{
					// Passing the member name attaches the error to this property's field, not to
					// the whole form.
					return new ValidationResult($"Incentive Hierarchy must be selected if there is an incentive added.", new[] { validationContext.MemberName! });
				}
			}
		}

		[AttributeUsage(AttributeTargets.Property)]
		public class SurveyIncentivesValidationAttribute : ValidationAttribute
		{
			public string DisplayName { get; set; } = string.Empty;
			protected override ValidationResult IsValid(object value, ValidationContext validationContext)
			{
				var model = (SurveyEditModel)validationContext.ObjectInstance;

				var incentives = model.Incentives;

				// A missing or empty incentive list passes, so incentives are optional.
				if (incentives == null || incentives.Count == 0)
				{
					return ValidationResult.Success;
				}

				// This runs before the loop, so a missing default is reported ahead of any problem
				// with a single incentive.
				if (!incentives.Any(x => x.IsDefault))
				{
					return new ValidationResult($"A default incentive must be selected.", new[] { validationContext.MemberName! });
				}

				// The first failure returns at once, so only one message shows, checked in this
				// order: coupon, descriptions, store selection.
				foreach (var incentive in incentives)
				{
					if (incentive.Coupon is null)
					{
						return new ValidationResult($"The Incentive field in Incentives must be selected.", new[] { validationContext.MemberName! });
					}

					// Check descriptions
					foreach (var description in incentive.Descriptions)
					{
						if (string.IsNullOrEmpty(description.Text))
						{
							return new ValidationResult($"The Description fields in Incentives must be entered.", new[] { validationContext.MemberName! });
						}
						else if (description.Text.Length > 5000)
						{
							return new ValidationResult($"The Description fields in Incentives can not be greater than 5000 characters.", new[] { validationContext.MemberName! });
						}
					}

					// Check store info
					if (!incentive.IsDefault && !incentive.SelectedHierarchyItems.Any())
					{
						return new ValidationResult($"A store must be selected if the incentive is not default.", new[] { validationContext.MemberName! });

					}

				}

				return ValidationResult.Success;
			}
		}

		[AttributeUsage(AttributeTargets.Property)]
		public class SurveyBodyValidationAttribute : ValidationAttribute
		{
			public string DisplayName { get; set; } = string.Empty;
			protected override ValidationResult IsValid(object? value, ValidationContext validationContext)
			{
				var instance = (SurveyEditModel)validationContext.ObjectInstance;

				// The same instance is viewed through IEditModel to reach the host component and
				// its localizer.
				var editModel = (IEditModel)validationContext.ObjectInstance;

				var localizer = editModel.GetHostComponent().ResourceLocalizer;

				var body = instance.Body;

				if (body is null || body.Items.Count == 0)
				{
					return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyMustHaveAtLeastOneItem"]);
				}

				// Items are in body order, so a page break is not allowed in the first or last
				// position.
				if (body.Items.First().Type == BodyItemType.PAGEBREAK || body.Items.Last().Type == BodyItemType.PAGEBREAK)
				{
					return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyCannotStartEndWIthPageBreaks"]);
				}

				var pagebreaks = body.Items.FindAll(item => item.Type == BodyItemType.PAGEBREAK);

				if (pagebreaks.Count == body.Items.Count)
				{
					return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyCannotHaveOnlyPageBreaks"]);
				}

				// hasTears starts true if any TEAR item exists; the block loop below also sets it
				// for any block that has questions.
				var hasTears = body.Items.Find(item => item.Type == BodyItemType.TEAR) != null;

				var hasEmptyQuestions = false;

				var surveyActive = instance.IsActive;

				var questionsBlocks = body.Items.FindAll(item => item.Type == BodyItemType.QUESTION_BLOCK);

				// The Cast assumes every QUESTION_BLOCK item is a SurveyBodyItem_QuestionsBlock
				// and throws if one is not.
				foreach (var block in questionsBlocks.Cast<SurveyBodyItem_QuestionsBlock>())
				{
					if ((block.QuestionItems) is null || !(block.QuestionItems.Any()))
					{
						hasEmptyQuestions = true;
					}
					else
					{
						hasTears = true;
					}
				}

				// A question fails if any of its triggers has an empty TriggeredAnswer or the
				// literal "[]"; items that are not questions always pass.
				bool _validateQuestion(object item)
				{
					if (item is SurveyBodyItem_Question question)
					{
						foreach (FollowUpQuestionTrigger trigger in question.Triggers)
						{
							if (trigger.TriggeredAnswer == string.Empty | trigger.TriggeredAnswer == "[]")
							{
								return false;
							}
						}

					}

					return true;
				}

				// This applies only to active surveys. For example, an active survey with one
				// filled block and one empty block has hasTears true and hasEmptyQuestions true,
				// so it fails; the same body passes here when the survey is inactive.
				if ((!hasTears | hasEmptyQuestions) & surveyActive)
				{
					return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyMustHaveQuestion"]);
				}

				foreach (var item in body.Items)
				{
					// Every localized name of an item must be non-empty and at most 250
					// characters, and the first offending entry ends validation.
					if (item is LocalizedBodyItem description)
					{
						foreach (var desc in description.Names)
						{
							if (desc.Text == string.Empty)
							{
								return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyLocalizedValuesRequired"]);
							}

							if (desc.Text.Length > 250)
							{
								return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyLocalizedValueMaxLength"]);
							}
						}
					}

					if (item is SurveyBodyItem_Question question && !_validateQuestion(question))
					{
						return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyTriggerValuesRequired"]);
					}

					// Questions inside blocks get the same trigger check as top-level questions.
					if (item is SurveyBodyItem_QuestionsBlock block)
					{
						foreach (var questionItem in block.QuestionItems)
						{
							if (!_validateQuestion(questionItem))
							{
								return new ValidationResult((string)localizer[$"ValidatorMsg_SurveyBodyTriggerValuesRequired"]);
							}
						}
					}

				}

				return ValidationResult.Success;
			}
		}

		/// <summary>
		/// Binds the form's extra state on top of the survey fields; the host component passed in
		/// is used for localization, for the custom-survey check and for reading menu selections.
		/// </summary>
		public class SurveyEditModel : Models.Surveys.Survey, IEditModel
		{
			public LocalizedComponent Component { get; }

			public LocalizedComponent GetHostComponent()
			{
				return Component;
			}

			/// <summary>
			/// When the host's IsCustom() returns false, this reports that the order type and order
			/// source lists need no validation; every other member does.
			/// </summary>
			public bool IsValidationNeeded(string memberName)
			{
				if (((Surveys)Component).IsCustom() == false)
				{
					if (memberName == nameof(OrderTypes_List) || memberName == nameof(OrderSources_List))
					{
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// The component must be a Surveys instance, because IsValidationNeeded and
			/// SelectedItems cast it back to that type.
			/// </summary>
			public SurveyEditModel(Surveys component)
			{
				this.Component = component;
			}

			[DeliveryMethodValidation(DisplayName = "Delivery Method")]
			public List<DeliveryMethod_ListItem> DeliveryMethods_List { get; set; } = new List<DeliveryMethod_ListItem>();

			[Required(ErrorMessage = "The Survey Type field must be selected.")]
			[Display(Name = "Survey Type")]
			public KeyedItem<int> SurveyTypeObj { get; set; }

			[SurveyEmailTemplatesValidation(DisplayName = "Invite Email Template")]
			public EmailTemplateDTO Invite_TemplateObj { get; set; }

			public EmailTemplateDTO Reminder_TemplateObj { get; set; }

			public EmailTemplateDTO Response_TemplateObj { get; set; }

			/// <summary>
			/// The same message key and attribute check the order source list below.
			/// </summary>
			[BaseSelectedItemChosenValidation("ValidationMsg_AtLeastOneItemMustBeSelected_InterpolatedSQ", DisplayName = "Order Types")]
			public List<OrderType_ListItem> OrderTypes_List { get; set; } = new List<OrderType_ListItem>();

			public List<OrderServingMethod_ListItem> OrderServingMethod_List { get; set; } = new List<OrderServingMethod_ListItem>();

			[BaseSelectedItemChosenValidation("ValidationMsg_AtLeastOneItemMustBeSelected_InterpolatedSQ", DisplayName = "Order Sources")]
			public List<SurveyOrderSource_ListItem> OrderSources_List { get; set; } = new List<SurveyOrderSource_ListItem>();

			public List<SurveyCustomerType_ListItem> CustomerType_List { get; set; } = new List<SurveyCustomerType_ListItem>();

			public List<TreeDataItem> SelectedCustomHierarchyItems { get; set; } = new List<TreeDataItem>();

			public StoreHierarchyDTO? TriggerHierarchyObj { get; set; }

			[SurveyExceptionsValidation(DisplayName = "Exceptions Stores")]
			public List<TreeDataItem> SelectedPrimaryHierarchyItems { get; set; } = new List<TreeDataItem>();

			public StoreHierarchyDTO? ExceptionHierarchyObj { get; set; }

			/// <summary>
			/// The attribute sits on the hierarchy property but reads the Incentives list, so its
			/// error shows beside the hierarchy picker.
			/// </summary>
			[SurveyIncentivesHierValidation]
			public StoreHierarchyDTO? IncentiveHierarchyObj { get; set; }

			/// <summary>
			/// Validates the whole list; each incentive's coupon, descriptions and store choices
			/// are checked inside the attribute.
			/// </summary>
			[SurveyIncentivesValidation]
			public List<SurveyIncentive> Incentives { get; set; } = new List<SurveyIncentive>();

			public bool IsAutoApply { get; set; }

			[SurveyTriggerMenuItemsListValidation(DisplayName = "Menu Items")]
			public int[] SelectedItems
			{
				get
				{
					// An empty array is returned when there is no component or MenuItemBased is
					// null or false, so trigger validation sees no items.
					if (Component is null || MenuItemBased != true)
					{
						return new int[0];
					}

					// Ids come from the triggers component's menu list and are parsed as integers;
					// int.Parse throws if an id is not numeric.
					return ((Surveys)Component)._surveyTriggersComponentRef.MenuItemsList.GetSelectedItems().Select(x => int.Parse(x.Id)).ToArray();
				}
			}

			public List<SurveyIncentive_CreateDTO>? RawIncentives { get; set; }
		}
	}
}
