/*
 * Renders the Save and Cancel buttons of a survey's grid edit form and, for item-type surveys,
 * checks every question against the order types, order sources and serving methods selected on the
 * survey before saving. Save first runs GetUnqualifiedQuestionsAsync. If a question uses an id the
 * survey has not selected, an HTML list of such questions is built and the notification popup
 * opens. Its own Save button then bypasses the check and goes to ValidateFormAsync.
 * ValidateFormAsync either saves through the grid or opens the Attention popup with the validation
 * summary.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Survey;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net;
using System.Text;
using Lib_Common.Shared.Model;
using static App_ConsoleDx.Features.Surveys.Surveys.Surveys;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    [Authorize]
    public class SurveyQualifyQuestionPopup : LocalizedComponent
    {
        /// <summary>
        /// Drives the notification popup. It is set true only when unqualified questions are found.
        /// It is cleared by the popup's VisibleChanged, its Cancel button, and the start of
        /// ValidateFormAsync.
        /// </summary>
        private bool _isVisible { get; set; }

        [Parameter] public GridEditFormTemplateContext EditFormContext { get; set; }
        [Parameter] public SurveyEditModel EditSurveyModel { get; set; }

        /// <summary>
        /// Rendered as raw markup inside the notification popup, so any text stored here must
        /// already be HTML-encoded.
        /// </summary>
        private string _displayNotification { get; set; }
        /// <summary>
        /// Drives the Attention popup. It is set when form validation fails and cleared by
        /// ClosePopup or VisibleChanged.
        /// </summary>
        private bool _validPopupOpenForQualifier { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pt-3 d-flex justify-content-end");

            builder.OpenComponent<DxButton>(2);
            builder.AddAttribute(3, "RenderStyle", ButtonRenderStyle.Primary);
            // SubmitFormOnClick is false, so clicking does not submit the form directly; saving
            // only happens after the qualifier check and validation succeed.
            builder.AddAttribute(4, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => GetUnqualifiedQuestionsAsync()));
            builder.AddAttribute(5, "CssClass", "editform-button me-2");
            builder.AddAttribute(6, "SubmitFormOnClick", false);
            builder.AddAttribute(7, "Text", "Save");
            builder.AddAttribute(8, "Id", "save-btn-0");
            builder.CloseComponent();

            builder.OpenComponent<DxButton>(10);
            builder.AddAttribute(11, "RenderStyle", ButtonRenderStyle.Secondary);
            // Cancel leaves the edit through the grid, so unsaved changes are dropped without
            // running any check.
            builder.AddAttribute(12, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditFormContext.Grid.CancelEditAsync()));
            builder.AddAttribute(13, "CssClass", "editform-button");
            builder.AddAttribute(14, "SubmitFormOnClick", false);
            builder.AddAttribute(15, "Text", "Cancel");
            builder.CloseComponent();

            builder.CloseElement();

            builder.OpenComponent<DxPopup>(17);
            builder.AddAttribute(18, "HeaderText", "Notification");
            builder.AddAttribute(19, "ShowFooter", true);
            builder.AddAttribute(20, "CloseOnEscape", false);
            builder.AddAttribute(21, "MaxHeight", "20rem");
            builder.AddAttribute(22, "CloseOnOutsideClick", false);
            builder.AddAttribute(23, "Visible", _isVisible);
            // Writes the popup's own visibility changes back into the field, so the next render
            // passes the value the popup actually has.
            builder.AddAttribute(24, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _isVisible = value; }));
            builder.AddAttribute(25, "BodyTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
            {
                bodyBuilder.OpenElement(26, "div");
                bodyBuilder.AddAttribute(27, "class", "pt-2");
                bodyBuilder.AddMarkupContent(28, "<div class=\"text-center\">\r\n                There are unqualified questions.\r\n            </div>");
                bodyBuilder.OpenElement(29, "div");
                bodyBuilder.AddAttribute(30, "class", "overflow-y-scroll");
                bodyBuilder.AddAttribute(31, "style", "max-height: 12rem;");
                // The MarkupString cast stops Blazor from encoding this content. Only the wrapping
                // divs are literal markup; the question texts were encoded in
                // CustomQuestionValidationText.
                bodyBuilder.AddContent(32, (MarkupString)_displayNotification);
                bodyBuilder.CloseElement();
                bodyBuilder.CloseElement();
            }));
            builder.AddAttribute(33, "FooterTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
            {
                footerBuilder.OpenElement(34, "div");
                footerBuilder.AddAttribute(35, "class", "p-1 d-flex justify-content-end");

                footerBuilder.OpenComponent<DxButton>(36);
                footerBuilder.AddAttribute(37, "RenderStyle", ButtonRenderStyle.Primary);
                // This Save skips GetUnqualifiedQuestionsAsync, so the user can save even though
                // the listed questions do not qualify.
                footerBuilder.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateFormAsync(EditFormContext.EditContext)));
                footerBuilder.AddAttribute(39, "CssClass", "editform-button me-2");
                footerBuilder.AddAttribute(40, "SubmitFormOnClick", false);
                footerBuilder.AddAttribute(41, "Text", "Save");
                footerBuilder.AddAttribute(42, "Id", "save-btn-1");
                footerBuilder.CloseComponent();

                footerBuilder.OpenComponent<DxButton>(44);
                footerBuilder.AddAttribute(45, "RenderStyle", ButtonRenderStyle.Secondary);
                footerBuilder.AddAttribute(46, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _isVisible = false; }));
                footerBuilder.AddAttribute(47, "CssClass", "editform-button");
                footerBuilder.AddAttribute(48, "SubmitFormOnClick", false);
                footerBuilder.AddAttribute(49, "Text", "Cancel");
                footerBuilder.CloseComponent();

                footerBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxPopup>(51);
            builder.AddAttribute(52, "ShowFooter", true);
            builder.AddAttribute(53, "HeaderText", "Attention");
            builder.AddAttribute(54, "CloseOnEscape", true);
            builder.AddAttribute(55, "CloseOnOutsideClick", true);
            // Both the popup's Closing event and its Close button call ClosePopup, so the flag is
            // cleared however the popup is dismissed.
            builder.AddAttribute(56, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, ClosePopup));
            builder.AddAttribute(57, "Visible", _validPopupOpenForQualifier);
            builder.AddAttribute(58, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _validPopupOpenForQualifier = value; }));
            builder.AddAttribute(59, "BodyTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
            {
                bodyBuilder.OpenElement(60, "div");
                bodyBuilder.AddAttribute(61, "class", "pt-2");
                // Lists the messages of the EditContext cascaded to this component, i.e. the
                // errors that caused the save to be refused.
                bodyBuilder.OpenComponent<ValidationSummary>(62);
                bodyBuilder.CloseComponent();
                bodyBuilder.CloseElement();
            }));
            builder.AddAttribute(63, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
            {
                footerBuilder.OpenComponent<DxButton>(64);
                footerBuilder.AddAttribute(65, "RenderStyle", ButtonRenderStyle.Primary);
                footerBuilder.AddAttribute(66, "Text", "Close");
                footerBuilder.AddAttribute(67, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ClosePopup));
                footerBuilder.AddAttribute(68, "Id", "close-popup-btn");
                footerBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // Styles the validation-list class that GetUnqualifiedQuestionsAsync puts on each
            // notification entry.
            builder.AddMarkupContent(70, "<style>\r\n    .validation-list {\r\n        display: list-item;\r\n        list-style-position: inside;\r\n        color: #ff0f0f;\r\n        padding-left: .5rem;\r\n    }\r\n</style>");
        }

        private void ClosePopup()
        {
            _validPopupOpenForQualifier = false;
        }

        /// <summary>
        /// Closes the notification popup before validating. If editContext is null, the conditional
        /// call gives null, `is false` fails, and the else branch saves without validation.
        /// </summary>
        private async Task ValidateFormAsync(EditContext editContext)
        {
            _isVisible = false;
            if (editContext?.Validate() is false)
            {
                _validPopupOpenForQualifier = true;
            }
            else
            {
                await EditFormContext.Grid.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Keeps the items matching predicate, projects each to its byte id and sorts ascending; an
        /// empty input yields an empty list.
        /// </summary>
        private List<byte> GetSelectedList<T>(IEnumerable<T> list, Func<T, bool> predicate, Func<T, byte> selector)
        {
            return list.Where(predicate).Select(selector).OrderBy(id => id).ToList();
        }

        /// <summary>
        /// True when at least one id in checkList is missing from mainList; extra ids in mainList
        /// do not count. Example: check {1,3} against main {1,2} gives true because 3 is missing,
        /// while check {1} against {1,2} gives false. An empty checkList always gives false.
        /// </summary>
        private bool ListHasDifference(IEnumerable<byte> checkList, List<byte> mainList)
        {
            return checkList.OrderBy(id => id).Except(mainList).Any();
        }

        private async Task GetUnqualifiedQuestionsAsync()
        {
            // When the model or its survey type is missing, or the type is not Item, no question
            // check is done and control falls through to validation.
            if(EditSurveyModel is not null && EditSurveyModel.SurveyTypeObj is not null)
            {
                if(EditSurveyModel.SurveyTypeObj.Id == (int)SurveyTypeEnum.Item)
                {
                    // Selected ids are gathered once here and reused for every question in the
                    // loop below.
                    List<byte> selectedOrderTypeIds = GetSelectedList(EditSurveyModel.OrderTypes_List, x => x.IsSelected, x => x.OrderType_.OrderTypeId);
                    List<byte> selectedOrderSourceIds = GetSelectedList(EditSurveyModel.OrderSources_List, x => x.IsSelected, x => x.OrderSource_.SurveyOrderSourceId);
                    List<byte> selectedServingMethodIds = GetSelectedList(EditSurveyModel.OrderServingMethod_List, x => x.IsSelected, x => x.OrderServingMethod_.OrderServingMethodId);

                    var qualifierText = new List<string>();

                    foreach (var item in EditSurveyModel.Body.Items)
                    {
                        if(item.Type == BodyItemType.QUESTION)
                        {
                            // The `as` cast plus null test skips an item marked QUESTION that is
                            // not a SurveyBodyItem_Question.
                            var questionItem = item as SurveyBodyItem_Question;
                            if (questionItem is not null)
                            {
                                // One unselected id in any of the three categories is enough to
                                // flag the question. The `||` chain stops at the first category
                                // that differs.
                                if (ListHasDifference(questionItem.Question.OrderTypes.Select(x => x.OrderTypeId), selectedOrderTypeIds) || ListHasDifference(questionItem.Question.SurveyOrderSources.Select(x => x.SurveyOrderSourceId), selectedOrderSourceIds) || ListHasDifference(questionItem.Question.OrderServingMethods.Select(x => x.OrderServingMethodId), selectedServingMethodIds))
                                {
                                    qualifierText.Add(CustomQuestionValidationText(questionItem));
                                }
                            }
                        }
                    }

                    if (qualifierText.Any())
                    {
                        // Identical texts are shown once via Distinct. Returning here keeps the
                        // form unsaved until the user confirms with the popup's Save.
                        _displayNotification = string.Join("", qualifierText.Distinct().Select(str => $"<div class='validation-list mb-1'>{str}</div>"));
                        _isVisible = true;
                        return;
                    }
                }
            }

            // Clears any notification left from an earlier click before going on to validate and
            // save.
            _displayNotification = string.Empty;
            _isVisible = false;
            await ValidateFormAsync(EditFormContext.EditContext);
        }

        /// <summary>
        /// Builds the description line for one flagged question. It lists all of the question's
        /// order types, sources and serving methods, not only the unselected ones. For example, a
        /// question with order types A and B and serving method C gives "Q - It has Order Type: (A)
        /// (B) | Order Sources: | Serving Methods: (C) ".
        /// </summary>
        private string CustomQuestionValidationText(SurveyBodyItem_Question question)
        {
            // Every localized name is HTML-encoded because the joined result is later rendered as
            // raw markup.
            StringBuilder builder = new StringBuilder($@"{WebUtility.HtmlEncode(Localizer.Localize(question.Question.Descriptions, AppState.Culture))} - It has ");

            builder.Append("Order Type: ");
            foreach (var ot in question.Question.OrderTypes)
                builder.Append($"({WebUtility.HtmlEncode(Localizer.Localize(ot.Names, AppState.Culture))}) ");

            builder.Append("| Order Sources: ");
            foreach (var source in question.Question.SurveyOrderSources)
                builder.Append($"({WebUtility.HtmlEncode(Localizer.Localize(source.Names, AppState.Culture))}) ");

            builder.Append("| Serving Methods: ");
            foreach (var sm in question.Question.OrderServingMethods)
                builder.Append($"({WebUtility.HtmlEncode(Localizer.Localize(sm.Names, AppState.Culture))}) ");

            return builder.ToString();
        }
    }
}
