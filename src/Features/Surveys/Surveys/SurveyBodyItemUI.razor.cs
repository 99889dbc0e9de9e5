/*
 * Renders one entry of a survey body editor (page break, title, description, question block or
 * question) as a draggable card, and handles its removal and trigger rules. BuildRenderTree picks
 * the markup by the item's Type and casts the item to the matching subtype. Question blocks host a
 * Dropzone that renders nested instances of this same component over the block's QuestionItems.
 * Removal goes from the close button through FireCloseButton, an optional confirmation dialog,
 * then CloseBtnClick, which edits ContainerList and asks the parent SurveyBodyUI to re-render.
 * Qualification of a question against the survey's selected channels is computed during rendering
 * and kept in _validationText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Shared;
using Blazor_Components.DragAndDrop;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Survey;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Lib_Common.Shared.Model;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    /// <summary>
    /// Edits one SurveyBodyItem in place: every input writes straight into the item's properties,
    /// so changes reach the surrounding survey model without any explicit save step.
    /// </summary>
    [Authorize]
    public class SurveyBodyItemUI : LocalizedComponent
    {
        [CascadingParameter(Name = "LookupsData")]
        private SurveyEditDataDTO LookupsData { get; set; }

        /// <summary>
        /// The body item shown; it is cast to LocalizedBodyItem, SurveyBodyItem_QuestionsBlock or
        /// SurveyBodyItem_Question according to its Type, so Type must match the runtime class.
        /// </summary>
        [Parameter] public SurveyBodyItem Item { get; set; }
        /// <summary>
        /// Parent editor that supplies survey Data, the swap rules, the SurveyBodyQuestions list
        /// and the Invalidate that re-renders the body.
        /// </summary>
        [Parameter] public SurveyBodyUI SurveyBodyComponent { get; set; }
        /// <summary>
        /// The list that holds Item, either the top-level body list or a block's QuestionItems;
        /// removal and the position checks for triggers all work on this list.
        /// </summary>
        [Parameter] public List<SurveyBodyItem> ContainerList { get; set; }
        /// <summary>
        /// Not read here; passed unchanged to nested items and trigger editors.
        /// </summary>
        [Parameter] public EditContext EditContext { get; set; }
        /// <summary>
        /// False for questions nested in a block, which drops the "card m-2" classes so they sit
        /// flat inside the block's card.
        /// </summary>
        [Parameter] public bool ShowAsCard { get; set; } = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Copied into a local so the lambdas created below keep the item this render used.
            var currentItem = Item;

            builder.OpenElement(0, "div");
            // CustomQuestionValidation runs here, before the question markup further down, because
            // it also sets _validationText, which is shown in the red message div. Example: a
            // nested question that fails validation gets " p-2 red-border"; a top-level block
            // start gets "card m-2   " with no padding.
            builder.AddAttribute(1, "class", string.Concat(ShowAsCard ? "card m-2" : "", " ", currentItem.Type != BodyItemType.QuestionBlockStart ? "p-2" : "", " ", CustomQuestionValidation(currentItem)));

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "d-flex " + (currentItem.Type == BodyItemType.QuestionBlockStart ? "q-block-header" : "p-2"));
            // Static drag handle; the draggable-handle class gets its move cursor from the style
            // block emitted at the end of this render.
            builder.AddMarkupContent(4, "<div class=\"m-2 p-2 position-relative\" style><span class=\"icon-store draggable-handle position-absolute top-50 start-50 translate-middle\"></span></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "p-2 pe-4 w-100");

            // Page breaks show only a localized label; they have no fields to edit.
            if (currentItem.Type == BodyItemType.PageBreak)
                builder.AddContent(7, (string)ResourceLocalizer["SurveyBody_PageBreak"]);

            if (currentItem.Type == BodyItemType.Title || currentItem.Type == BodyItemType.Description)
            {
                var caption = currentItem.Type == BodyItemType.Title ? ResourceLocalizer["SurveyBody_Title"] : ResourceLocalizer["SurveyBody_Description"];
                builder.OpenComponent<DxFormLayoutGroup>(8);
                builder.AddAttribute(9, "Caption", (string)caption);
                builder.AddAttribute(10, "ColSpanMd", 12);
                builder.AddAttribute(11, "CssClass", "m-0 p-0");
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    // One required text box per language entry in Names, captioned with that
                    // culture's name; typing updates name.Text directly.
                    foreach (var name in ((LocalizedBodyItem)currentItem).Names)
                    {
                        groupBuilder.OpenComponent<DxFormLayoutItem>(13);
                        groupBuilder.AddAttribute(14, "Caption", GetCultureName(name.LanguageCode));
                        groupBuilder.AddAttribute(15, "CaptionCssClass", "required-caption");
                        groupBuilder.AddAttribute(16, "ColSpanMd", 12);
                        groupBuilder.AddAttribute(17, "ChildContent", (RenderFragment<object>)(context => textBuilder =>
                        {
                            textBuilder.OpenComponent<DxTextBox>(18);
                            textBuilder.AddAttribute(19, "Text", name.Text);
                            textBuilder.AddAttribute(20, "TextChanged", EventCallback.Factory.Create<string>(this, value => { name.Text = value; }));
                            textBuilder.AddAttribute(21, "TextExpression", (Expression<Func<string>>)(() => name.Text));
                            textBuilder.CloseComponent();
                        }));
                        groupBuilder.CloseComponent();
                    }
                }));
                builder.CloseComponent();
            }

            // Question block header: a random-order checkbox and an optional maximum question
            // count, both bound to the block object.
            if (currentItem.Type == BodyItemType.QuestionBlockStart)
            {
                var qblock = (SurveyBodyItem_QuestionsBlock)currentItem;
                builder.OpenComponent<DxFormLayout>(22);
                builder.AddAttribute(23, "CaptionPosition", CaptionPosition.Vertical);
                builder.AddAttribute(24, "CssClass", "w-100");
                builder.AddAttribute(25, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.OpenComponent<DxFormLayoutItem>(26);
                    layoutBuilder.AddAttribute(27, "Caption", "");
                    layoutBuilder.AddAttribute(28, "CaptionCssClass", "w-0");
                    layoutBuilder.AddAttribute(29, "ColSpanMd", 2);
                    layoutBuilder.AddAttribute(30, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                    {
                        itemBuilder.OpenComponent<DxCheckBox<bool>>(31);
                        itemBuilder.AddAttribute(32, "LabelPosition", LabelPosition.Left);
                        itemBuilder.AddAttribute(33, "CssClass", "remove-border dxbl-fl-cpt dxbl-text");
                        itemBuilder.AddAttribute(34, "Checked", qblock.IsRandomSort);
                        itemBuilder.AddAttribute(35, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { qblock.IsRandomSort = value; }));
                        itemBuilder.AddAttribute(36, "CheckedExpression", (Expression<Func<bool>>)(() => qblock.IsRandomSort));
                        itemBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(captionBuilder => captionBuilder.AddContent(38, (string)ResourceLocalizer["SurveyBody_SortRandomly"])));
                        itemBuilder.CloseComponent();
                    }));
                    layoutBuilder.CloseComponent();

                    layoutBuilder.OpenComponent<DxFormLayoutItem>(40);
                    layoutBuilder.AddAttribute(41, "Caption", (string)ResourceLocalizer["SurveyBody_MaxQuestions"]);
                    layoutBuilder.AddAttribute(42, "ColSpanMd", 3);
                    layoutBuilder.AddAttribute(43, "CaptionCssClass", "padding-top-fix");
                    layoutBuilder.AddAttribute(44, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                    {
                        itemBuilder.OpenComponent<DxSpinEdit<int?>>(45);
                        itemBuilder.AddAttribute(46, "AllowMouseWheel", false);
                        // OnInput pushes every keystroke into MaxQuestions instead of waiting for
                        // focus loss; a cleared box sets it to null.
                        itemBuilder.AddAttribute(47, "BindValueMode", BindValueMode.OnInput);
                        itemBuilder.AddAttribute(48, "CssClass", "spin-right inline-second");
                        itemBuilder.AddAttribute(49, "Value", qblock.MaxQuestions);
                        itemBuilder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { qblock.MaxQuestions = value; }));
                        itemBuilder.AddAttribute(51, "ValueExpression", (Expression<Func<int?>>)(() => qblock.MaxQuestions));
                        itemBuilder.CloseComponent();
                    }));
                    layoutBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Question card: validation message, localized description, a trigger switch and, when
            // switched on, a drop area for trigger questions.
            if (currentItem.Type == BodyItemType.Question)
            {
                var question = (SurveyBodyItem_Question)currentItem;

                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "style", "color:red");
                // Empty unless CustomQuestionValidation, called earlier in this render, found the
                // question unqualified.
                builder.AddContent(54, _validationText);
                builder.CloseElement();

                builder.OpenComponent<DxFormLayout>(55);
                builder.AddAttribute(56, "CaptionPosition", CaptionPosition.Vertical);
                builder.AddAttribute(57, "CssClass", "w-100");
                builder.AddAttribute(58, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.OpenComponent<DxFormLayoutItem>(59);
                    layoutBuilder.AddAttribute(60, "ColSpanMd", 12);
                    layoutBuilder.CloseComponent();

                    layoutBuilder.OpenComponent<DxFormLayoutItem>(62);
                    layoutBuilder.AddAttribute(63, "Caption", "");
                    layoutBuilder.AddAttribute(64, "CaptionCssClass", "w-0");
                    layoutBuilder.AddAttribute(65, "ColSpanMd", 12);
                    layoutBuilder.AddAttribute(66, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                        itemBuilder.AddContent(67, Localizer.Localize(question.Question.Descriptions, AppState.Culture))));
                    layoutBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                // Nullable checkbox without an indeterminate state; unchecking writes false rather
                // than null, so HasTriggers is null only until the user first touches it.
                builder.OpenComponent<DxCheckBox<bool?>>(68);
                builder.AddAttribute(69, "AllowIndeterminateState", false);
                builder.AddAttribute(70, "ValueUnchecked", (bool?)false);
                builder.AddAttribute(71, "CssClass", "remove-border ps-3 group-checkbox");
                builder.AddAttribute(72, "LabelPosition", LabelPosition.Left);
                builder.AddAttribute(73, "Checked", question.HasTriggers);
                builder.AddAttribute(74, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, value => { question.HasTriggers = value; }));
                builder.AddAttribute(75, "CheckedExpression", (Expression<Func<bool?>>)(() => question.HasTriggers));
                builder.AddAttribute(76, "ChildContent", (RenderFragment)(captionBuilder => captionBuilder.AddContent(77, (string)ResourceLocalizer["SurveyBody_TriggerQuestions"])));
                builder.CloseComponent();

                // Null counts as off, just like false.
                if (question.HasTriggers.HasValue && question.HasTriggers.Value)
                {
                    builder.OpenElement(78, "div");
                    builder.AddAttribute(79, "class", "w-100 card p-2 group-card");
                    builder.OpenComponent<Dropzone<SurveyBodyItem>>(80);
                    // An empty trigger list gets the class for an empty drop target.
                    builder.AddAttribute(81, "Class", question.Triggers.Count() == 0 ? "drop-target-empty-no-dots" : "");
                    builder.AddAttribute(82, "Items", question.Triggers);
                    // Dropped questions are not inserted as they are; AddTriggerItem checks the
                    // drop and builds a FollowUpQuestionTrigger, or returns null when the drop is
                    // refused.
                    builder.AddAttribute(83, "CopyItem", new Func<SurveyBodyItem, SurveyBodyItem>(dropped => AddTriggerItem((SurveyBodyItem_Question)dropped, question)));
                    builder.AddAttribute(84, "Accepts", new Func<SurveyBodyItem, SurveyBodyItem, bool>((d, t) => d is SurveyBodyItem_Question));
                    builder.AddAttribute(85, "ChildContent", (RenderFragment<SurveyBodyItem>)(context => triggerBuilder =>
                    {
                        triggerBuilder.OpenComponent<SurveyBodyQuestionsDragAndDrop>(86);
                        // The cast assumes every entry in Triggers is a FollowUpQuestionTrigger,
                        // which holds for entries created by AddTriggerItem.
                        triggerBuilder.AddAttribute(87, "Item", (FollowUpQuestionTrigger)context);
                        triggerBuilder.AddAttribute(88, "Question", question);
                        // The trigger editor receives this component so it can call back into it,
                        // for example Invalidate.
                        triggerBuilder.AddAttribute(89, "ParentComponent", this);
                        triggerBuilder.AddAttribute(90, "IsTrigger", true);
                        triggerBuilder.AddAttribute(91, "EditContext", EditContext);
                        triggerBuilder.CloseComponent();
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                else
                {
                    // Runs on every render while triggers are off, so switching the checkbox off
                    // drops any triggers already set up, and switching it on again starts with an
                    // empty list.
                    question.Triggers = new List<SurveyBodyItem>();
                }
            }

            builder.CloseElement();

            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "ms-auto p-2 position-relative");
            builder.OpenElement(95, "button");
            builder.AddAttribute(96, "class", "position-absolute top-0 end-0 dxbl-btn dxbl-btn-text-secondary dxbl-btn-tool dxbl-window-header-button rounded-circle");
            // currentItem decides which confirmation, if any, is shown before removal.
            builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FireCloseButton(currentItem)));
            builder.AddAttribute(98, "type", "button");
            builder.OpenElement(99, "svg");
            builder.AddAttribute(100, "class", "dxbl-image icon-close");
            builder.AddAttribute(101, "role", "img");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Block body: the questions in the block, rendered after the header row as a
            // reorderable Dropzone.
            if (currentItem.Type == BodyItemType.QuestionBlockStart)
            {
                var questionBlock = (SurveyBodyItem_QuestionsBlock)currentItem;
                builder.OpenComponent<Dropzone<SurveyBodyItem>>(102);
                // The same QuestionItems list is both the Dropzone's items and each child's
                // ContainerList, so a child's removal edits exactly what the Dropzone shows.
                builder.AddAttribute(103, "Items", (IList<SurveyBodyItem>)questionBlock.QuestionItems);
                builder.AddAttribute(104, "Class", questionBlock.QuestionItems.Count() == 0 ? "drop-target-empty-no-dots" : "");
                // Swap and drag-out rules belong to the parent; non-question items reach
                // CanSwapItems as null through the "as" casts.
                builder.AddAttribute(105, "CanBeSwapped", new Func<SurveyBodyItem, SurveyBodyItem, IList<SurveyBodyItem>, bool>((d, t, items) => SurveyBodyComponent.CanSwapItems(d as SurveyBodyItem_Question, t as SurveyBodyItem_Question, items)));
                builder.AddAttribute(106, "AllowDragOut", new Func<SurveyBodyItem, IList<SurveyBodyItem>, bool>((d, items) => CanDragOut(d as SurveyBodyItem_Question, items)));
                builder.AddAttribute(107, "Accepts", new Func<SurveyBodyItem, SurveyBodyItem, bool>((d, t) => d is SurveyBodyItem_Question));
                // Lets the parent's question list react when a question is dropped into this
                // block.
                builder.AddAttribute(108, "OnItemDrop", EventCallback.Factory.Create<SurveyBodyItem>(this, i => SurveyBodyComponent.SurveyBodyQuestions.DropItem(i)));
                builder.AddAttribute(109, "ChildContent", (RenderFragment<SurveyBodyItem>)(context => itemBuilder =>
                {
                    // Recursive render of each block question with ShowAsCard false; these
                    // children see the block list as their ContainerList.
                    itemBuilder.OpenComponent<SurveyBodyItemUI>(110);
                    itemBuilder.AddAttribute(111, "Item", context);
                    itemBuilder.AddAttribute(112, "SurveyBodyComponent", SurveyBodyComponent);
                    itemBuilder.AddAttribute(113, "ContainerList", questionBlock.QuestionItems);
                    itemBuilder.AddAttribute(114, "ShowAsCard", false);
                    itemBuilder.AddAttribute(115, "EditContext", EditContext);
                    itemBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();

            // CSS for the classes used above (red-border, q-block-header, group-card and others),
            // emitted inline with every rendered item.
            builder.AddMarkupContent(117, "<style>\r\n    .icon-store:before {\r\n        content: 'F';\r\n        font-family: \"adoraiconfont\";\r\n        font-size: 1.5rem;\r\n    }\r\n\r\n    .draggable-handle {\r\n        cursor: move;\r\n    }\r\n\r\n    .padding-top-fix {\r\n        padding-top: 8px !important;\r\n    }\r\n\r\n    .remove-border.modified.valid {\r\n        outline: none;\r\n    }\r\n\r\n    .group-checkbox {\r\n        position: relative;\r\n        z-index: 1;\r\n    }\r\n\r\n    .group-checkbox > label {\r\n        background-color: white;\r\n    }\r\n\r\n    .group-card {\r\n        position: relative;\r\n        top: -1rem;\r\n        height: auto;\r\n    }\r\n\r\n    .q-block-header {\r\n        background-color:#072F5F;\r\n        border-radius: 0.25rem;\r\n    }\r\n\r\n    .q-block-header label, \r\n    .q-block-header span, \r\n    .q-block-header button {\r\n        color: white !important;\r\n    }\r\n\r\n    .red-border{\r\n        border:solid 1px red;\r\n    }\r\n</style>");
        }

        /// <summary>
        /// Chooses the removal path: blocks and questions inside a block ask for confirmation
        /// first, while top-level questions and all other item types go straight to CloseBtnClick.
        /// </summary>
        private void FireCloseButton(SurveyBodyItem currentItem)
        {
            switch (currentItem.Type)
            {
                case BodyItemType.QuestionBlockStart:
                    CloseQuestionBlockConfirmation();
                    break;
                case BodyItemType.Question:
                    // A null result from the "as" cast makes IsQuestionInsideQuestionBlock return
                    // false, so removal goes ahead without a prompt.
                    if (IsQuestionInsideQuestionBlock(currentItem as SurveyBodyItem_Question))
                        RemoveQuestionFromQuestionBlockConfirmation();
                    else
                        CloseBtnClick();
                    break;
                default:
                    CloseBtnClick();
                    break;
            }
        }

        /// <summary>
        /// Returns true when any block found directly in the parent's Body.Items holds a question
        /// with the same SurveyQuestionId; matching is by id, not by object reference, and only
        /// top-level blocks are searched.
        /// </summary>
        private bool IsQuestionInsideQuestionBlock(SurveyBodyItem_Question currentQuestion)
        {
            if (currentQuestion == null)
                return false;

            // Find blocks that contain the question by SurveyQuestionId.
            var containingBlocks = SurveyBodyComponent.Data.Body.Items
                .Where(x => x.Type == BodyItemType.QuestionBlockStart)
                .Cast<SurveyBodyItem_QuestionsBlock>()
                .Where(block => block != null)
                .ToList()
                .Where(block => block.QuestionItems
                    .OfType<SurveyBodyItem_Question>()
                    .Any(question => question?.Question.SurveyQuestionId == currentQuestion.Question.SurveyQuestionId))
                .ToList();

            return containingBlocks.Any(); // Return true if any containing block is found.
        }

        /// <summary>
        /// Yes removes the block through CloseBtnClick; No closes the dialog and does nothing.
        /// </summary>
        private void CloseQuestionBlockConfirmation()
        {
            AppState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["Survey_Msg_QuestionBlockCloseConfirm"],
             new List<MessageBoxButtonArgs> {
                new MessageBoxButtonArgs()
                {
                    Caption = ResourceLocalizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this,x=>CloseBtnClick())
                },
                new MessageBoxButtonArgs()
                {
                    Caption = ResourceLocalizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
             }, true);
        }

        /// <summary>
        /// Same dialog shape as the block confirmation, with a message about taking a question out
        /// of its block.
        /// </summary>
        private void RemoveQuestionFromQuestionBlockConfirmation()
        {
            AppState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["Survey_Msg_QuestionInQuestionBlockRemovalConfirm"],
             new List<MessageBoxButtonArgs> {
                new MessageBoxButtonArgs()
                {
                    Caption = ResourceLocalizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this,x=>CloseBtnClick())
                },
                new MessageBoxButtonArgs()
                {
                    Caption = ResourceLocalizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
             }, true);
        }

        /// <summary>
        /// Removes Item from ContainerList, with a guard for questions: a question cannot be
        /// removed while a later question in the same list uses it as a trigger. Removed questions,
        /// including all questions of a removed block, are handed back to the parent's
        /// SurveyBodyQuestions list.
        /// </summary>
        private void CloseBtnClick()
        {
            if (Item is SurveyBodyItem_Question)
            {
                var item = (SurveyBodyItem_Question)Item;
                
                // Only question entries count, so positions here ignore titles, page breaks and
                // other items.
                var questionList = ContainerList
                    .Where(x => x is SurveyBodyItem_Question)
                    .ToList();

                // The position is found by SurveyQuestionId; when it is -1 the dependency check is
                // skipped and the question is removed.
                var index = questionList
                    .FindIndex(x => ((SurveyBodyItem_Question)x).Question.SurveyQuestionId == item.Question.SurveyQuestionId);
                
                if (index != -1)
                {
                    // Example: questions [Q1, Q2, Q3] and removing Q1 (index 0) gives Skip(1) =
                    // [Q2, Q3]; if Q3's triggers hold Q1's id, the warning appears and nothing is
                    // removed.
                    var questionsAfter = ContainerList
                        .Where(x => x is SurveyBodyItem_Question)
                        .Select(x => x as SurveyBodyItem_Question)
                        .Skip(index + 1)
                        .ToList();

                    foreach (var q in questionsAfter)
                    {
                        // Cast assumes every trigger derives from SurveyBodyItem_Question, as the
                        // triggers AddTriggerItem creates do.
                        if (q.Triggers.FirstOrDefault(x => ((SurveyBodyItem_Question)x).Question.SurveyQuestionId == item.Question.SurveyQuestionId) != null)
                        {
                            AppState.MainLayout.MessageBox("Warning", ResourceLocalizer["Survey_Question_Msg_QuestionIsActiveInParent"],
                                new List<MessageBoxButtonArgs> {
                                    new MessageBoxButtonArgs()
                                    {
                                        Caption = ResourceLocalizer["Close"],
                                        IsPrimary = true,
                                        Callback = EventCallback.Empty
                                    },
                                }, true);
                            // Stops before any list change or parent notification, so a blocked
                            // removal leaves the model untouched.
                            return;
                        }
                    }
                }

                // The question is removed here and passed to the parent's question list; the later
                // Remove(Item) then finds nothing left to remove.
                ContainerList.Remove(item);
                if (SurveyBodyComponent.SurveyBodyQuestions != null)
                    SurveyBodyComponent.SurveyBodyQuestions.AddItemToListOnRemove(Item);
            }

            // When a block is removed, its questions go back to the parent's question list before
            // the block itself leaves ContainerList.
            if (Item is SurveyBodyItem_QuestionsBlock && SurveyBodyComponent.SurveyBodyQuestions != null)
            {
                var block = (SurveyBodyItem_QuestionsBlock)Item;

                if (block.QuestionItems != null && block.QuestionItems.Any())
                {
                    foreach (var item in block.QuestionItems)
                    {
                        SurveyBodyComponent.SurveyBodyQuestions.AddItemToListOnRemove(item);
                    }
                }
            }

            ContainerList.Remove(Item);
            // The parent re-renders the whole body, so sibling and parent components see the
            // shortened list.
            Invalidate();
        }

        /// <summary>
        /// Only question type ids 1, 2 or 3 may act as triggers.
        /// </summary>
        private bool IsAllowedTriggerQuestionType(int type)
        {
            return type == 1 || type == 2 || type == 3;
        }

        /// <summary>
        /// Builds the trigger for a question dropped on curQuestion's trigger area, or returns null
        /// to refuse it. It refuses when triggers are off or null, when the dropped question is
        /// already a trigger, when it is not above curQuestion in ContainerList, or when its type
        /// is not allowed.
        /// </summary>
        private SurveyBodyItem_Question AddTriggerItem(SurveyBodyItem_Question item, SurveyBodyItem_Question curQuestion)
        {
            if (curQuestion.HasTriggers == null || !curQuestion.HasTriggers.Value || curQuestion.Triggers.FirstOrDefault(x => ((SurveyBodyItem_Question)x).Question.SurveyQuestionId == item.Question.SurveyQuestionId) != null)
                return null;

            var q = ContainerList
                .Where(x => x is SurveyBodyItem_Question)
                .Select(x => x as SurveyBodyItem_Question)
                .ToList();
            // Both positions count only question entries in ContainerList, the same way
            // CloseBtnClick counts them, so a trigger always sits above the question it belongs
            // to.
            var indexOfCurrent = q.FindIndex(x => x.Question.SurveyQuestionId == curQuestion.Question.SurveyQuestionId);
            var indexOfItem = q.FindIndex(x => x.Question.SurveyQuestionId == item.Question.SurveyQuestionId);
            // Example: with questions [A, B, C] and curQuestion C at index 2, dropping A (index 0)
            // passes, while dropping a question at index 3 or one outside this list (index -1) is
            // refused. An equal index passes this check.
            if (indexOfItem > indexOfCurrent || indexOfItem == -1)
                return null;

            // Type is checked only after position, so the warning appears only for drops that
            // would otherwise be accepted.
            if (!IsAllowedTriggerQuestionType(item.Question.SurveyQuestionTypeId))
            {
                AppState.MainLayout.MessageBox("Warning", ResourceLocalizer["Survey_Question_Msg_PreDefinedAnswers"],
                    new List<MessageBoxButtonArgs> {
                        new MessageBoxButtonArgs()
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        },
                    }, true);
                return null;
            }

            // A new trigger starts with an empty answer and the EqualTo condition and carries the
            // same Question object; the answer is filled in later through the trigger editor.
            return new FollowUpQuestionTrigger
            {
                Question = item.Question,
                TriggeredAnswer = String.Empty,
                Condition = Lib_Common.Shared.Model.Survey.EqualityCondition.EqualTo
            };
        }

        /// <summary>
        /// Non-question items (null after the cast) can always leave the block; questions use the
        /// parent's swap rule with no target item.
        /// </summary>
        private bool CanDragOut(SurveyBodyItem_Question draggedItem, IEnumerable<SurveyBodyItem> items)
        {
            if (draggedItem == null)
                return true;

            return SurveyBodyComponent.CanSwapItems(draggedItem, null, items);
        }

        /// <summary>
        /// Invokes the method to refresh the component state.
        /// </summary>
        public void Invalidate()
        {
            SurveyBodyComponent.Invalidate();
        }

        /// <summary>
        /// Written by CustomQuestionValidation and CustomQuestionValidationText during the class
        /// computation and read later in the same render; each question item has its own instance.
        /// </summary>
        private string _validationText = string.Empty;

        /// <summary>
        /// Returns "red-border" and fills _validationText when the survey type is Item and the
        /// question uses any order type, order source or serving method that is not selected on the
        /// survey. Every other case clears the text and returns an empty class.
        /// </summary>
        private string CustomQuestionValidation(SurveyBodyItem item)
        {
            if (item.Type == BodyItemType.Question)
            {
                var question = (SurveyBodyItem_Question)item;

                // Each part of the chain is checked for null; with no edit entity or no type,
                // validation is skipped and the question counts as valid.
                if (SurveyBodyComponent.SurveysComponent._editEntity != null
                    && SurveyBodyComponent.SurveysComponent._editEntity.SurveyTypeObj != null
                    && SurveyBodyComponent.SurveysComponent._editEntity.SurveyTypeObj.Id == (int)SurveyTypeEnum.Item) // NG Type
                {
                    // Selected Channels

                    var selectedChannelTypes = SurveyBodyComponent.SurveysComponent._editEntity.OrderTypes_List
                                          .Where(x => x.IsSelected)
                                          .Select(z => z.OrderType_)
                                          .Select(x => x.OrderTypeId)
                                          .Order()
                                          .ToList();

                    // Order sources and serving methods are gathered in the same way as the order
                    // types above: selected entries only, reduced to their ids.
                    var selectedOrderSources = SurveyBodyComponent.SurveysComponent._editEntity.OrderSources_List
                        .Where(x => x.IsSelected)
                        .Select(z => z.OrderSource_)
                        .Select(v => v.SurveyOrderSourceId)
                        .Order()
                        .ToList();

                    var selectedOrderServingMethods = SurveyBodyComponent.SurveysComponent._editEntity.OrderServingMethod_List
                        .Where(x => x.IsSelected)
                        .Select(z => z.OrderServingMethod_)
                        .Select(v => v.OrderServingMethodId)
                        .Order()
                        .ToList();

                    // Question Channels

                    var questionOrderTypes = question.Question.OrderTypes.Select(x => x.OrderTypeId).Order().ToList();

                    // The question's own ids for each channel kind, taken from its Question.
                    var questionOrderSources = question.Question.SurveyOrderSources.Select(x => x.SurveyOrderSourceId).Order().ToList();

                    var questionOrderServingMethods = question.Question.OrderServingMethods.Select(x => x.OrderServingMethodId).Order().ToList();

                    // Exceptions Channels

                    var exceptionOrderTypes = questionOrderTypes.Except(selectedChannelTypes).ToList();

                    // Except keeps the question's ids that are missing from the selection.
                    // Example: question order types {1, 4} against selected {1, 2} gives {4},
                    // which is enough to fail. A question with no channels never fails.
                    var exceptionOrderSources = questionOrderSources.Except(selectedOrderSources).ToList();

                    var exceptionOrderServingMethods = questionOrderServingMethods.Except(selectedOrderServingMethods).ToList();

                    if (exceptionOrderTypes.Any() || exceptionOrderSources.Any() || exceptionOrderServingMethods.Any())
                    {
                        // The return value is not used; the call is made for its effect on
                        // _validationText.
                        CustomQuestionValidationText(question);
                        return "red-border";
                    }
                }
            }
            _validationText = string.Empty;
            return string.Empty;
        }


        /// <summary>
        /// Builds the red message in three "|"-separated sections. It lists every order type, order
        /// source and serving method on the question, localized to AppState.Culture and each in
        /// parentheses, not only the ones outside the survey's selection.
        /// </summary>
        private string CustomQuestionValidationText(SurveyBodyItem_Question question)
        {
            StringBuilder stringBuilder = new StringBuilder("This question is NOT qualified. It has ");

            stringBuilder.Append("Order Type: ");
            foreach (var f in question.Question.OrderTypes)
            {
                stringBuilder.Append("(" + Localizer.Localize(f.Names, AppState.Culture) + ") ");
            }

            stringBuilder.Append("| Order Sources: ");
            foreach (var d in question.Question.SurveyOrderSources)
            {
                stringBuilder.Append("(" + Localizer.Localize(d.Names, AppState.Culture) + ") ");
            }

            stringBuilder.Append("| Serving Methods: ");
            foreach (var s in question.Question.OrderServingMethods)
            {
                stringBuilder.Append("(" + Localizer.Localize(s.Names, AppState.Culture) + ") ");
            }

            // Stored as well as returned, because the render reads the field rather than this
            // method's result.
            _validationText = stringBuilder.ToString();
            return _validationText;
        }
    }
}
