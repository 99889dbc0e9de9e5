/*
 * Renders one survey question inside a drag-and-drop list, either as a disabled preview when
 * IsTrigger is false or as an editable follow-up trigger condition when it is true.
 * OnParametersSet rebuilds the answer list from Item's answer group and, for triggers, restores
 * the selection from the trigger's TriggeredAnswer string. The change handlers write the selection
 * back into that string, as a JSON int array for choice questions or a plain number for ratings.
 * Each render calls CustomValidation, which sets the red message and border class when the form
 * has validation messages and a matching trigger has nothing selected. The close button removes
 * Item from Question.Triggers and asks the parent component to invalidate.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Survey;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Surveys;
using Newtonsoft.Json.Serialization;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    [Authorize]
    public class SurveyBodyQuestionsDragAndDrop : LocalizedComponent
    {
        /// <summary>
        /// Owner of the trigger list that CloseBtnClick edits; it may be null, in which case the
        /// close button does nothing.
        /// </summary>
        [Parameter, AllowNull] public SurveyBodyItem_Question Question { get; set; }
        [Parameter] public bool IsTrigger { get; set; }
        /// <summary>
        /// The item actually rendered. BuildRenderTree checks it for null, but OnParametersSet
        /// reads Item.Question without a check, so it must be set.
        /// </summary>
        [Parameter] public SurveyBodyItem_Question Item { get; set; }
        /// <summary>
        /// Used both to reach the whole survey body for validation and to call Invalidate after a
        /// trigger is removed.
        /// </summary>
        [Parameter] public SurveyBodyItemUI ParentComponent { get; set; }
        [Parameter] public EditContext EditContext { get; set; }

        /// <summary>
        /// Rebuilt on every parameter set with every IsSelected flag cleared, so a selection
        /// survives only when it is restored from TriggeredAnswer.
        /// </summary>
        List<Answer_ListItem> _answers { get; set; } = new List<Answer_ListItem>();
        /// <summary>
        /// Holds the chosen answer id for the single-choice radio group and the star count for
        /// ratings.
        /// </summary>
        int _intValue { get; set; }
        string _stringValue { get; set; } = string.Empty;

        FollowUpQuestionTrigger _trigger;
        /// <summary>
        /// Written by CustomValidation as a side effect while the markup is being built.
        /// </summary>
        string _validationText = string.Empty;

        [Inject] IJSRuntime jsRuntime { get; set; }
        [Inject] ApiExceptionHandler apiExHandler { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // CustomValidation runs here, before the message div below reads _validationText, so
            // the message shown always matches the class returned in the same render.
            builder.AddAttribute(1, "class", "draggable " + (IsTrigger ? "cursor-unset " : " ") + " " + CustomValidation(EditContext));
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "color:red");
            builder.AddContent(4, _validationText);
            builder.CloseElement();
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex");
            // Only preview items get the drag handle icon.
            if (!IsTrigger)
                builder.AddMarkupContent(8, "<div class=\"position-relative d-flex align-items-center\"><span class=\"icon-store pe-3\"></span></div>");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row");
            if (Item != null)
            {
                // The cast result is discarded; its only effect is to throw when IsTrigger is set
                // but Item is not a FollowUpQuestionTrigger.
                if (IsTrigger)
                    _ = (FollowUpQuestionTrigger)Item;

                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "col-12");
                builder.AddContent(13, Localizer.Localize(Item.Question.Descriptions, AppState.Culture));
                builder.CloseElement();

                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "row");
                // Ids 1, 2 and 3 pick the single choice, multi choice and rating layouts; any
                // other id falls through to the open-text box.
                switch (Item.Question.SurveyQuestionType.SurveyQuestionTypeId)
                {
                    case 1:
                        // Single choice
                        builder.OpenComponent<InputRadioGroup<int>>(17);
                        // Blazor input components need a ValueExpression to identify the bound
                        // field inside an EditContext, so the expression points at _intValue.
                        builder.AddAttribute(18, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<int>>)(() => _intValue));
                        builder.AddAttribute(19, "Value", _intValue);
                        builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<int>(this, value => OnOptionChanged(value)));
                        builder.AddAttribute(21, "ChildContent", (RenderFragment)(radioBuilder =>
                        {
                            // Preview branch: disabled radios for each answer, then an early
                            // return so the trigger layout below is not also rendered.
                            if (!IsTrigger)
                            {
                                radioBuilder.OpenComponent<Virtualize<Answer_ListItem>>(22);
                                radioBuilder.AddAttribute(23, "Items", _answers);
                                radioBuilder.AddAttribute(24, "ChildContent", (RenderFragment<Answer_ListItem>)(item => itemBuilder =>
                                {
                                    itemBuilder.OpenElement(25, "div");
                                    itemBuilder.AddAttribute(26, "class", "col-12 ellipsis pb-1");
                                    itemBuilder.OpenComponent<InputRadio<int?>>(27);
                                    itemBuilder.AddAttribute(28, "Value", item.Answer.SurveyAnswerId);
                                    itemBuilder.AddAttribute(29, "disabled", "true");
                                    itemBuilder.CloseComponent();
                                    itemBuilder.AddContent(30, "\u00A0 ");
                                    itemBuilder.AddContent(31, Localizer.Localize(item.Answer.Names, AppState.Culture));
                                    itemBuilder.CloseElement();
                                }));
                                radioBuilder.CloseComponent();
                                return;
                            }

                            // In trigger mode a single-choice question is shown as checkboxes, and
                            // OnCheckedChanged stores every checked id, so several answers can
                            // form the trigger condition.
                            radioBuilder.OpenElement(32, "div");
                            radioBuilder.OpenComponent<Virtualize<Answer_ListItem>>(33);
                            radioBuilder.AddAttribute(34, "Items", _answers);
                            radioBuilder.AddAttribute(35, "ChildContent", (RenderFragment<Answer_ListItem>)(item => itemBuilder =>
                            {
                                itemBuilder.OpenElement(36, "div");
                                itemBuilder.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(37);
                                itemBuilder.AddAttribute(38, "CssClass", "remove-border");
                                itemBuilder.AddAttribute(39, "CheckedExpression", (System.Linq.Expressions.Expression<System.Func<bool>>)(() => item.IsSelected));
                                itemBuilder.AddAttribute(40, "Checked", item.IsSelected);
                                itemBuilder.AddAttribute(41, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => OnCheckedChanged(value, item)));
                                itemBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(labelBuilder =>
                                    labelBuilder.AddContent(43, Localizer.Localize(item.Answer.Names, AppState.Culture))));
                                itemBuilder.CloseComponent();
                                itemBuilder.CloseElement();
                            }));
                            radioBuilder.CloseComponent();
                            radioBuilder.CloseElement();
                        }));
                        builder.CloseComponent();
                        break;
                    case 2:
                        // Multi choice
                        if (!IsTrigger)
                        {
                            // Preview multi choice uses a plain loop rather than Virtualize,
                            // repeating the same sequence numbers once per answer.
                            foreach (var item in _answers)
                            {
                                builder.OpenElement(44, "div");
                                builder.AddAttribute(45, "class", "col-12 ellipsis");
                                builder.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(46);
                                builder.AddAttribute(47, "Enabled", false);
                                builder.AddAttribute(48, "LabelWrapMode", DevExpress.Blazor.LabelWrapMode.Ellipsis);
                                builder.AddAttribute(49, "CssClass", "w-100");
                                builder.AddAttribute(50, "Checked", item.IsSelected);
                                // The checkbox is disabled, and this only flips the local flag,
                                // which the next parameter set clears again.
                                builder.AddAttribute(51, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => item.IsSelected = value));
                                builder.AddAttribute(52, "CheckedExpression", (System.Linq.Expressions.Expression<System.Func<bool>>)(() => item.IsSelected));
                                builder.AddAttribute(53, "ChildContent", (RenderFragment)(labelBuilder =>
                                    labelBuilder.AddContent(54, Localizer.Localize(item.Answer.Names, AppState.Culture))));
                                builder.CloseComponent();
                                builder.CloseElement();
                            }
                        }
                        else
                        {
                            // Trigger multi choice: each change goes through OnCheckedChanged,
                            // which reserializes the whole selection into TriggeredAnswer.
                            builder.OpenElement(55, "div");
                            foreach (var item in _answers)
                            {
                                builder.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(56);
                                builder.AddAttribute(57, "CssClass", "remove-border");
                                builder.AddAttribute(58, "CheckedExpression", (System.Linq.Expressions.Expression<System.Func<bool>>)(() => item.IsSelected));
                                builder.AddAttribute(59, "Checked", item.IsSelected);
                                builder.AddAttribute(60, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => OnCheckedChanged(value, item)));
                                builder.AddAttribute(61, "ChildContent", (RenderFragment)(labelBuilder =>
                                    labelBuilder.AddContent(62, Localizer.Localize(item.Answer.Names, AppState.Culture))));
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                        }
                        break;
                    case 3:
                        // Rating
                        if (!IsTrigger)
                        {
                            // Preview rating shows five read-only stars with no bound value.
                            builder.OpenComponent<Radzen.Blazor.RadzenRating>(63);
                            builder.AddAttribute(64, "Stars", 5);
                            builder.AddAttribute(65, "ReadOnly", true);
                            builder.CloseComponent();
                        }
                        else
                        {
                            builder.OpenElement(66, "div");
                            builder.AddAttribute(67, "class", "p-2 ps-3");
                            builder.OpenComponent<Radzen.Blazor.RadzenRating>(68);
                            builder.AddAttribute(69, "Stars", 5);
                            builder.AddAttribute(70, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<int>>)(() => _intValue));
                            builder.AddAttribute(71, "Value", _intValue);
                            // A rating change stores the star count as text, for example 4 stars
                            // becomes "4", which OnParametersSet parses back with int.TryParse.
                            builder.AddAttribute(72, "ValueChanged", EventCallback.Factory.Create<int>(this, value => OnOptionChanged(value)));
                            builder.CloseComponent();
                            builder.CloseElement();
                        }
                        break;
                    default:
                        // Open-text questions get a disabled one-row memo; _stringValue stays
                        // local and is never written to Item.
                        builder.OpenComponent<DevExpress.Blazor.DxMemo>(73);
                        builder.AddAttribute(74, "Enabled", false);
                        builder.AddAttribute(75, "ResizeMode", DevExpress.Blazor.MemoResizeMode.Disabled);
                        builder.AddAttribute(76, "Rows", 1);
                        builder.AddAttribute(77, "NullText", "Open Text");
                        builder.AddAttribute(78, "Text", _stringValue);
                        builder.AddAttribute(79, "TextChanged", EventCallback.Factory.Create<string>(this, value => _stringValue = value));
                        builder.AddAttribute(80, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => _stringValue));
                        builder.CloseComponent();
                        break;
                }
                builder.CloseElement();
            }
            // Closes the row; the close button is then added beside it inside the d-flex
            // container, which is closed after it together with the outer div.
            builder.CloseElement();

            if (IsTrigger)
            {
                builder.OpenElement(81, "div");
                builder.AddAttribute(82, "class", "ms-auto p-2 position-relative");
                builder.OpenElement(83, "button");
                builder.AddAttribute(84, "class", "position-absolute top-0 end-0 dxbl-btn dxbl-btn-text-secondary dxbl-btn-tool dxbl-window-header-button rounded-circle");
                // Wires the button to CloseBtnClick, which ignores the click unless this is a
                // trigger with a known owner question.
                builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseBtnClick));
                builder.AddAttribute(86, "type", "button");
                builder.OpenElement(87, "svg");
                builder.AddAttribute(88, "class", "dxbl-image icon-close");
                builder.AddAttribute(89, "role", "img");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // The style block is emitted with every instance; it hides the Radzen clear-rating
            // control and fixes .ellipsis labels to 80px wide.
            builder.AddMarkupContent(91, "<style>\r\n    .draggable {\r\n        width: -webkit-fill-available;\r\n    }\r\n\r\n    .not-draggable {\r\n        border: 1px solid #ccc;\r\n        border-radius: 5px;\r\n        padding: 1rem;\r\n        display: inline-block;\r\n        cursor: default;\r\n        width: -webkit-fill-available;\r\n    }\r\n\r\n    .rz-rating-cancel {\r\n        display: none;\r\n    }\r\n\r\n    .cursor-unset {\r\n        cursor: unset !important;\r\n    }\r\n\r\n    .rz-rating.modified.valid {\r\n        outline: none;\r\n    }\r\n\r\n    .ellipsis{\r\n        white-space: nowrap;\r\n        overflow: hidden;\r\n        text-overflow: ellipsis;\r\n        width: 80px;\r\n    }\r\n</style>");
        }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            // Questions without an answer group keep the previous _answers list, which starts
            // empty.
            if (Item.Question.SurveyAnswerGroup != null)
            {
                // New list items are created each time, so any earlier selection is dropped before
                // the trigger restore below runs.
                _answers = Item.Question.SurveyAnswerGroup.Answers.Select(x => new Answer_ListItem() { Answer = x, IsSelected = false }).ToList();
            }

            // The type check guards the cast; with IsTrigger set and any other item type, no
            // stored answer is restored.
            if (IsTrigger && Item is FollowUpQuestionTrigger)
            {
                _trigger = (FollowUpQuestionTrigger)Item;

                // Int type question validations
                if (Item.Question.SurveyQuestionType.SurveyQuestionTypeId == 3)
                {
                    // int.TryParse sets its out value to 0 on failure, so the -1 sentinel is
                    // overwritten; "3" gives 3, while unparsable text gives 0 and resets the
                    // stars.
                    int value = -1;
                    int.TryParse(_trigger.TriggeredAnswer, out value);

                    if (value != -1)
                        _intValue = value;
                }

                // Multi types question validations
                if (Item.Question.SurveyQuestionType.SurveyQuestionTypeId == 2 || Item.Question.SurveyQuestionType.SurveyQuestionTypeId == 1)
                {
                    // The stored text is read as a JSON int array; "[12,15]" marks the answers
                    // with ids 12 and 15 as selected, and a null result marks none.
                    var triggeredValues = JsonConvert.DeserializeObject<int[]>(_trigger.TriggeredAnswer);

                    if (triggeredValues != null)
                        _answers.Where(x => triggeredValues.Any(y => y == x.Answer.SurveyAnswerId)).ToList().ForEach(z => z.IsSelected = true);
                }
            }
        }

        /// <summary>
        /// Returns the CSS class for the outer div and sets _validationText. The check runs only
        /// when the edit context already holds at least one validation message, the parent survey
        /// has an edit entity, Item is a follow-up trigger and the body has items. It then flags
        /// the item if a trigger for the same question id exists anywhere in the body and nothing
        /// is selected.
        /// </summary>
        private string CustomValidation(EditContext editContext)
        {
            // Only required validation is checked in this custom validation
            if (editContext is null)
                return string.Empty;

            var validations = editContext.GetValidationMessages().ToList();

            // Is trigger of a block
            if (validations.Any() && ParentComponent.SurveyBodyComponent.SurveysComponent._editEntity != null && Item.Type == BodyItemType.FollowUpQuestionTrigger && ParentComponent.SurveyBodyComponent.Data.Body.Items.Any())
            {
                // Searches triggers of questions nested in question blocks, matching on
                // SurveyQuestionId; each trigger is cast to SurveyBodyItem_Question, so every
                // trigger in a block question must be one.
                var blockTrigger = ParentComponent.SurveyBodyComponent.Data.Body.Items.Where(x => x.Type == BodyItemType.QuestionsBlock).SelectMany(y => ((SurveyBodyItem_QuestionsBlock)y).QuestionItems).Where(x => x.Type == BodyItemType.Question).Cast<SurveyBodyItem_Question>().Where(x => x.HasTriggers.GetValueOrDefault()).SelectMany(y => y.Triggers).FirstOrDefault(x => ((SurveyBodyItem_Question)x).Question.SurveyQuestionId == Item.Question.SurveyQuestionId);
                // Same search over top-level questions, keeping only follow-up trigger items
                // before the id match.
                var questionTrigger = ParentComponent.SurveyBodyComponent.Data.Body.Items.Where(x => x.Type == BodyItemType.Question).Cast<SurveyBodyItem_Question>().Where(x => x.HasTriggers.GetValueOrDefault()).SelectMany(y => y.Triggers).Where(x => x.Type == BodyItemType.FollowUpQuestionTrigger).FirstOrDefault(x => ((SurveyBodyItem_Question)x).Question.SurveyQuestionId == Item.Question.SurveyQuestionId);

                // A matching trigger alone is not enough; the border appears only when
                // IsAnItemSelected is false.
                if ((blockTrigger != null || questionTrigger != null) && !IsAnItemSelected())
                {
                    // Types 1 and 2 get the selection message and anything else the star message;
                    // open-text types never reach here because IsAnItemSelected returns true for
                    // them.
                    _validationText = Item.Question.SurveyQuestionType.SurveyQuestionTypeId == 1 || Item.Question.SurveyQuestionType.SurveyQuestionTypeId == 2 ?
                        "Minimum of 1 selection must be made." : "Minimum of 1 star must be selected.";

                    return "red-border";
                }
            }

            // Every path that does not flag the item clears the message, so a corrected selection
            // removes it on the next render.
            _validationText = string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Choice questions count as answered when any answer is checked, and ratings when at least
        /// one star is set; every other type counts as answered.
        /// </summary>
        private bool IsAnItemSelected()
        {
            switch (Item.Question.SurveyQuestionType.SurveyQuestionTypeId)
            {
                case 1:
                case 2:
                    // Multi choice
                    return _answers.Any(x => x.IsSelected);
                case 3:
                    return _intValue > 0;
            }

            return true;
        }

        /// <summary>
        /// Used by the single-choice radio group and the trigger rating. It stores the number as
        /// plain text, for example 3 becomes "3".
        /// </summary>
        private void OnOptionChanged(int value)
        {
            _intValue = value;

            // Preview items are not triggers, so for them only the local value changes.
            if (Item is FollowUpQuestionTrigger)
                (Item as FollowUpQuestionTrigger).TriggeredAnswer = value.ToString();
        }

        /// <summary>
        /// Updates the flag first so that the serialization below includes this change.
        /// </summary>
        private void OnCheckedChanged(bool value, Answer_ListItem item)
        {
            item.IsSelected = value;

            // Stores all checked ids as a JSON array; with answers 7 and 9 checked,
            // TriggeredAnswer becomes "[7,9]", the form OnParametersSet reads back.
            if (Item is FollowUpQuestionTrigger)
                (Item as FollowUpQuestionTrigger).TriggeredAnswer = JsonConvert.SerializeObject(_answers.Where(x => x.IsSelected).Select(x => x.Answer.SurveyAnswerId).ToArray());
        }

        private void CloseBtnClick()
        {
            if (!IsTrigger || Question == null)
                return;

            // Removes this trigger from its owner question, then Invalidate makes the parent
            // re-render without it.
            Question.Triggers.Remove(Item);
            ParentComponent.Invalidate();
        }

        /// <summary>
        /// Pairs an answer DTO with the IsSelected flag inherited from BaseSelectedItem, giving the
        /// checkboxes a mutable selection state separate from the DTO.
        /// </summary>
        public class Answer_ListItem : BaseSelectedItem
        {
            public SurveyAnswerDTO Answer { get; set; }
        }
    }
}
