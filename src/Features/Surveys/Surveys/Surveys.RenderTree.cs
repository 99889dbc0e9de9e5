/*
 * Renders the surveys page for authorized users: a heading with a create button, then, once
 * _surveys is loaded, a grid of surveys with a per-row context menu and a popup edit form. The
 * form binds straight to the _editEntity model and _editData lookups, and hands the same model and
 * the form's EditContext to child editors for triggers or exceptions, the body, incentives and a
 * questions panel. Component references are captured while rendering, so code reading _grid,
 * _contextMenu or a child reference must run after a render has assigned it.
 */
using System;
using System.Linq;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Lib_Common.Shared.Model;
using ContextMenuItemClickEventArgs = DevExpress.Blazor.ContextMenuItemClickEventArgs;

namespace App_ConsoleDx.Features.Surveys.Surveys;

[Microsoft.AspNetCore.Authorization.Authorize] 
[Route("/surveys")]
public partial class Surveys : LocalizedComponent
{
    /// <summary>
    /// Blazor calls this on every render and diffs the result against the previous tree. Each frame
    /// carries a sequence number that must stay the same for the same call site across renders, and
    /// every Open call must be matched by its Close before the parent closes, or the tree is
    /// malformed and rendering fails.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Everything the page shows sits inside AuthorizeView; its Authorized and NotAuthorized
        // fragments each receive the current AuthenticationState as authState, which neither
        // fragment reads, so access turns on the role check alone.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
        // Only users in this role see the page content; everyone else gets the NotAuthorized
        // content below, on top of the page-level Authorize attribute.
        __builder.AddAttribute(1, "Roles", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("119"));
        // The whole page body is built in this fragment with a nested builder, so the frames below
        // are AuthorizeView's content and are rebuilt whenever the page re-renders or the
        // authentication state changes.
        __builder.AddAttribute(2, "Authorized", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState authState) => (__builder2) => {
            // The browser title and the visible heading use the same Survey_All key, so both
            // follow the ResourceLocalizer culture together.
            __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Web.PageTitle>(3);
            __builder2.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddContent(5, ResourceLocalizer["Survey_All"]);
            }
            ));
            __builder2.CloseComponent();
            // Whitespace-only markup frames keep the spacing between elements and carry no
            // content.
            __builder2.AddMarkupContent(6, "\r\n\r\n        ");
            // The header row is a full-width row split into two half columns, the title on the
            // left and the create button pushed to the right edge.
            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", "col-12 row pb-2 plr-0");
            __builder2.AddAttribute(9, "style", "margin-left: 0");
            __builder2.OpenElement(10, "div");
            __builder2.AddAttribute(11, "class", "col-6 justify-content-start d-flex");
            __builder2.AddAttribute(12, "style", "padding-left: 0");
            __builder2.OpenElement(13, "h3");
            __builder2.AddContent(14, ResourceLocalizer["Survey_All"]);
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(15, "\r\n            ");
            __builder2.OpenElement(16, "div");
            __builder2.AddAttribute(17, "class", "col-6 d-flex justify-content-end pe-0");
            // The create button sits outside the _surveys check below, so it can be clicked before
            // the list has loaded and while _grid is still null; CreateSurveyAsync has to cope
            // with that state.
            __builder2.OpenComponent<DxButton>(18);
            __builder2.AddAttribute(19, "RenderStyle", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyle>(DevExpress.Blazor.ButtonRenderStyle.Primary));
            __builder2.AddAttribute(20, "RenderStyleMode", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.ButtonRenderStyleMode>(DevExpress.Blazor.ButtonRenderStyleMode.Contained));
            __builder2.AddAttribute(21, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Create"]));
            // Callbacks created with this page as receiver make the page re-render after the
            // handler finishes, including after an awaited async handler, so CreateSurveyAsync and
            // the other handlers need not call StateHasChanged for their own changes to show.
            __builder2.AddAttribute(22, "Click", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CreateSurveyAsync)));
            // The fixed id create-survey-btn has to stay unique on the page for anything that
            // looks the button up by id.
            __builder2.AddAttribute(23, "Id", (object)"create-survey-btn");
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Nothing but the heading and create button renders until the survey list is loaded;
            // the grid, context menu and their references stay null until then.
            if (_surveys != null)
            {
                // A single context menu serves every row; it is opened for a row through
                // ShowContextMenu, and CtxtMIClick receives the clicked item when one of its three
                // entries is chosen.
                __builder2.OpenComponent<DxContextMenu>(24);
                // The event args type is the DevExpress one, fixed by the alias at the top of the
                // file so the name cannot resolve to another ContextMenuItemClickEventArgs.
                __builder2.AddAttribute(25, "ItemClick", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, CtxtMIClick)));
                __builder2.AddAttribute(26, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<DxContextMenuItem>(27);
                    // Item Name values are fixed strings while Text is localized, so a click
                    // handler can tell Edit, Delete and Preview apart in any culture by Name
                    // alone.
                    __builder3.AddAttribute(28, "Name", (object)"Edit");
                    __builder3.AddAttribute(29, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Edit"]));
                    __builder3.AddAttribute(30, "IconCssClass", (object)"menu-icon-delete menu-icon");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(31, "\r\n                    ");
                    __builder3.OpenComponent<DxContextMenuItem>(32);
                    __builder3.AddAttribute(33, "Name", (object)"Delete");
                    __builder3.AddAttribute(34, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Delete"]));
                    __builder3.AddAttribute(35, "IconCssClass", (object)"menu-icon-delete menu-icon");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(36, "\r\n                    ");
                    __builder3.OpenComponent<DxContextMenuItem>(37);
                    __builder3.AddAttribute(38, "Name", (object)"Preview");
                    __builder3.AddAttribute(39, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Preview"]));
                    __builder3.AddAttribute(40, "IconCssClass", (object)"menu-icon");
                    __builder3.CloseComponent();
                }
                ));
                // The captured menu is used to open the row menu at the click position; it is only
                // set once _surveys is non-null.
                __builder2.AddComponentReferenceCapture(41, (__value) => {
                    // The cast holds because this capture sits inside the DxContextMenu frame;
                    // each new instance overwrites the field.
                    _contextMenu = (global::DevExpress.Blazor.DxContextMenu)__value;
                }
                );
                __builder2.CloseComponent();
                // The grid reads its rows from _surveys each time the page renders, so assigning a
                // new list and re-rendering is enough to refresh what it shows.
                __builder2.OpenComponent<DxGrid>(42);
                // Data is typed as object, so _surveys can be any list the grid accepts; its
                // element type decides which property paths the columns below can read.
                __builder2.AddAttribute(43, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Object>(_surveys));
                __builder2.AddAttribute(44, "SelectionMode", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridSelectionMode>(DevExpress.Blazor.GridSelectionMode.Multiple));
                // SurveyId identifies rows for selection and editing; duplicate ids would make
                // those ambiguous.
                __builder2.AddAttribute(45, "KeyFieldName", (object)"SurveyId");
                // The edit form template reads _editEntity and _editData rather than the grid's
                // own edit model, so those fields must be filled before the popup renders;
                // Grid_CustomizeEditModel runs while the grid builds the edit model at the start
                // of an edit.
                __builder2.AddAttribute(46, "CustomizeEditModel", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.GridCustomizeEditModelEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.GridCustomizeEditModelEventArgs>(this, Grid_CustomizeEditModel)));
                // Saving goes to Grid_EditModelSavingAsync through an EventCallback, so whatever
                // that handler changes on the page is rendered once it completes.
                __builder2.AddAttribute(47, "EditModelSaving", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.GridEditModelSavingEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.GridEditModelSavingEventArgs>(this, Grid_EditModelSavingAsync)));
                // In popup mode the EditFormTemplate below is shown for both new and existing
                // rows, so one template serves adding and editing alike.
                __builder2.AddAttribute(48, "EditMode", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridEditMode>(DevExpress.Blazor.GridEditMode.PopupEditForm));
                // The built-in save and cancel buttons are hidden; saving and closing are driven
                // by the form's own controls.
                __builder2.AddAttribute(49, "EditFormButtonsVisible", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
                // OnCancel is wrapped as a parameterless Action, so the cancel event arguments
                // never reach it and it cannot use them to stop the cancel.
                __builder2.AddAttribute(50, "EditCanceling", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.GridEditCancelingEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.GridEditCancelingEventArgs>(this, new Action(OnCancel))));
                __builder2.AddAttribute(51, "CssClass", (object)"grd chi-820-overflow");
                // The popup widens while the questions panel is shown so the narrower editor body
                // keeps enough room.
                __builder2.AddAttribute(52, "PopupEditFormCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ShowToolBarPanel ? "pw-1600" : "pw-1200"));
                // The header text depends on _isNewEntity, which must be set before the edit
                // starts or the wrong caption shows.
                __builder2.AddAttribute(53, "PopupEditFormHeaderText", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(_isNewEntity ? ResourceLocalizer["Survey_AddSurvey"] : ResourceLocalizer["Survey_EditSurvey"]));
                __builder2.AddAttribute(54, "PageSizeSelectorVisible", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                // Pages default to 50 rows, one of the selector's choices of 5, 10, 20, 50 and
                // 100, and the selector also offers showing all rows at once.
                __builder2.AddAttribute(55, "PageSize", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(50));
                // EditStart fires before the popup shows, so resetting ShowToolBarPanel here also
                // means the popup opens with the pw-1200 width class.
                __builder2.AddAttribute(56, "EditStart", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.GridEditStartEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.GridEditStartEventArgs>(this, () =>
                {
                    // Starting an edit always hides the questions panel, so every popup opens with
                    // the editor at full width.
                    ShowToolBarPanel = false;
                }
                )));
                // The choices are given as an int array, which satisfies the IReadOnlyList<int>
                // the grid expects.
                __builder2.AddAttribute(57, "PageSizeSelectorItems", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<global::System.Int32>>(new int[] { 5, 10, 20, 50, 100 }));
                __builder2.AddAttribute(58, "PageSizeSelectorAllRowsItemVisible", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                __builder2.AddAttribute(59, "PagerSwitchToInputBoxButtonCount", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(5));
                // The pager shows five numeric page buttons at a time.
                __builder2.AddAttribute(60, "PagerVisibleNumericButtonCount", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(5));
                __builder2.AddAttribute(61, "AllowSort", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                // The search box looks only at columns with SearchEnabled set: name, survey type,
                // start date and delay; the active flag and the id column are left out, so an id
                // cannot be searched for directly.
                __builder2.AddAttribute(62, "ShowSearchBox", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                // A zero delay runs the search on every keystroke.
                __builder2.AddAttribute(63, "SearchBoxInputDelay", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(0));
                // Column widths add up to 99 percent, 30 + 24 + 22 + 13 + 10, beside the id
                // column's fixed 50px.
                __builder2.AddAttribute(64, "Columns", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<DxGridDataColumn>(65);
                    // FieldName strings are property paths resolved on each row by the grid, so
                    // renaming a row property without updating these strings breaks the column.
                    __builder3.AddAttribute(66, "FieldName", (object)"Name");
                    __builder3.AddAttribute(67, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Name"]));
                    __builder3.AddAttribute(68, "Width", (object)"30%");
                    __builder3.AddAttribute(69, "TextAlignment", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridTextAlignment>(DevExpress.Blazor.GridTextAlignment.Left));
                    __builder3.AddAttribute(70, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(71, "\r\n                    ");
                    __builder3.OpenComponent<DxGridDataColumn>(72);
                    // The dotted path reads LocalizedName from each row's SurveyType object, so
                    // the row type must expose a SurveyType with that property; SurveyTypeDTO
                    // itself carries only an id and Names.
                    __builder3.AddAttribute(73, "FieldName", (object)"SurveyType.LocalizedName");
                    __builder3.AddAttribute(74, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Type"]));
                    __builder3.AddAttribute(75, "Width", (object)"24%");
                    __builder3.AddAttribute(76, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(77, "\r\n                    ");
                    __builder3.OpenComponent<DxGridDataColumn>(78);
                    // StartDate is shown with the grid's default formatting, since no display
                    // format or template is set.
                    __builder3.AddAttribute(79, "FieldName", (object)"StartDate");
                    __builder3.AddAttribute(80, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Start_Date"]));
                    __builder3.AddAttribute(81, "Width", (object)"22%");
                    __builder3.AddAttribute(82, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(83, "\r\n                    ");
                    __builder3.OpenComponent<DxGridDataColumn>(84);
                    // This column shows the stored number as is, while the editor shows the
                    // matching _hours entry's Name, so grid and form can display the same delay
                    // differently.
                    __builder3.AddAttribute(85, "FieldName", (object)"Delay");
                    __builder3.AddAttribute(86, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Delay"]));
                    __builder3.AddAttribute(87, "Width", (object)"13%");
                    __builder3.AddAttribute(88, "TextAlignment", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridTextAlignment>(DevExpress.Blazor.GridTextAlignment.Left));
                    __builder3.AddAttribute(89, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(true));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(90, "\r\n\r\n                    ");
                    __builder3.OpenComponent<DxGridDataColumn>(91);
                    // The active column replaces its caption with a HeaderCaptionTemplate so the
                    // localized Active text can be centered, and it shows an icon instead of true
                    // or false text.
                    __builder3.AddAttribute(92, "FieldName", (object)"IsActive");
                    __builder3.AddAttribute(93, "Width", (object)"10%");
                    __builder3.AddAttribute(94, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
                    __builder3.AddAttribute(95, "TextAlignment", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridTextAlignment>(DevExpress.Blazor.GridTextAlignment.Left));
                    __builder3.AddAttribute(96, "HeaderCaptionTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridColumnHeaderCaptionTemplateContext>)((DevExpress.Blazor.GridColumnHeaderCaptionTemplateContext context) => (__builder4) => {
                        __builder4.OpenElement(97, "div");
                        __builder4.AddAttribute(98, "class", "caption-center");
                        __builder4.AddContent(99, ResourceLocalizer["Active"]);
                        __builder4.CloseElement();
                    }
                    ));
                    __builder3.AddAttribute(100, "CellDisplayTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)((DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext context) => (__builder4) => {
                        // The cast assumes IsActive is a non-nullable bool; a null value would
                        // throw here. False renders an empty cell.
                        if ((bool)context.Value)
                        {
                            __builder4.AddMarkupContent(101, "<span class=\"grid-icon grid-icon-check\"></span>");
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(102, "\r\n\r\n                    ");
                    __builder3.OpenComponent<DxGridDataColumn>(103);
                    // The id column doubles as the row menu trigger: its header is an empty span
                    // and its cell an icon instead of the number, while it still drives the
                    // default sort.
                    __builder3.AddAttribute(104, "FieldName", (object)"SurveyId");
                    __builder3.AddAttribute(105, "Width", (object)"50px");
                    // MinWidth stops the id column shrinking below 30 pixels.
                    __builder3.AddAttribute(106, "MinWidth", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(30));
                    __builder3.AddAttribute(107, "TextAlignment", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridTextAlignment>(DevExpress.Blazor.GridTextAlignment.Right));
                    // Default ordering is by SurveyId ascending, so rows keep a stable order until
                    // a user sorts another column.
                    __builder3.AddAttribute(108, "SortOrder", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridColumnSortOrder>(DevExpress.Blazor.GridColumnSortOrder.Ascending));
                    // SortIndex 0 makes SurveyId the first sort key even though the column is
                    // rendered last.
                    __builder3.AddAttribute(109, "SortIndex", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(0));
                    __builder3.AddAttribute(110, "SearchEnabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
                    __builder3.AddAttribute(111, "CellDisplayTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)((DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext _context) => (__builder4) => {
                        // New rows have no key yet, so the menu trigger is shown only for rows
                        // that already carry a SurveyId.
                        if (_context.Value != null)
                        {
                            __builder4.OpenElement(112, "span");
                            __builder4.AddAttribute(113, "class", "icon-more-horiz");
                            // The row id is passed along so the context menu action knows which
                            // survey it applies to; the cast assumes SurveyId is an int.
                            __builder4.AddAttribute(114, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs e) => ShowContextMenu(e, (int)_context.Value)));
                            __builder4.CloseElement();
                        }
                    }
                    ));
                    // The header renders an empty span, so the column has no visible caption even
                    // though sorting stays allowed.
                    __builder3.AddAttribute(115, "HeaderCaptionTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridColumnHeaderCaptionTemplateContext>)((DevExpress.Blazor.GridColumnHeaderCaptionTemplateContext _context) => (__builder4) => {
                        __builder4.AddMarkupContent(116, "<span></span>");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                // This template is the popup's whole body; EditFormContext supplies the form's
                // EditContext, which is passed on to the body and incentives editors so their
                // validation belongs to the same form as the fields here.
                __builder2.AddAttribute(117, "EditFormTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.GridEditFormTemplateContext>)((DevExpress.Blazor.GridEditFormTemplateContext EditFormContext) => (__builder3) => {
                    // The popup body is one row holding the main form layout and, when shown, the
                    // questions panel beside it.
                    __builder3.OpenElement(118, "div");
                    __builder3.AddAttribute(119, "class", "row");
                    // Width classes for the editor body and the questions panel; with the toolbar
                    // panel shown they split 75/25, otherwise the body takes the whole row.
                    var formBodyStyle = "survey-editor-body px-2 " + (ShowToolBarPanel ? "w-75" : "w-100");
                    var formViewStyle = "p-2 " + (ShowToolBarPanel ? "w-25" : "w-0");
                    // The main layout uses a 12-column grid: Name takes 11 columns and Active 1,
                    // then three 4-column cells each stack two fields, and the delivery group,
                    // triggers or exceptions, body and incentives follow.
                    __builder3.OpenComponent<DxFormLayout>(120);
                    // Horizontal captions put each label beside its editor unless an item or group
                    // overrides it, as the delivery group does.
                    __builder3.AddAttribute(121, "CaptionPosition", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.CaptionPosition>(DevExpress.Blazor.CaptionPosition.Horizontal));
                    __builder3.AddAttribute(122, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(formBodyStyle));
                    __builder3.AddAttribute(123, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // Name is always captioned as required, while later required markers
                        // depend on IsActive or on a delivery method being selected.
                        __builder4.OpenComponent<DxFormLayoutItem>(124);
                        __builder4.AddAttribute(125, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Name"]));
                        __builder4.AddAttribute(126, "CaptionCssClass", (object)"required-caption");
                        __builder4.AddAttribute(127, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(11));
                        // The fixed id focusMeInstead must stay unique on the page for anything
                        // that looks this item up by id.
                        __builder4.AddAttribute(128, "Id", (object)"focusMeInstead");
                        // The item's context parameter is not read; every editor in the form reads
                        // the page's _editEntity field directly.
                        __builder4.AddAttribute(129, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder5) => {
                            // Text, TextChanged and TextExpression form a two-way binding: typing
                            // writes straight into _editEntity.Name, and the expression identifies
                            // the field for the EditContext so its validation state applies to
                            // this box.
                            __builder5.OpenComponent<DxTextBox>(130);
                            __builder5.AddAttribute(131, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(_editEntity.Name));
                            __builder5.AddAttribute(132, "TextChanged", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.Name = __value, _editEntity.Name))));
                            __builder5.AddAttribute(133, "TextExpression", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<System.String>>>(() => _editEntity.Name));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(134, "\r\n                                ");
                            // Shows the EditContext messages for the field named by the same Name
                            // expression, so message and input stay paired only while both point
                            // at _editEntity.Name.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_0(__builder5, 135, 136, () => _editEntity.Name);
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(137, "\r\n\r\n                            ");
                        __builder4.OpenComponent<DxFormLayoutItem>(138);
                        __builder4.AddAttribute(139, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Active"]));
                        __builder4.AddAttribute(140, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(1));
                        __builder4.AddAttribute(141, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder5) => {
                            // Toggling Active re-renders the form and so changes the required
                            // markers on the delivery method group, the invite template picker and
                            // the invite texts, all of which test _editEntity.IsActive. For
                            // example, an inactive survey with Email selected shows no marker on
                            // the invite picker; checking Active adds it on the next render.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxCheckBox_1(__builder5, 142, 143, "remove-border", 144, _editEntity.IsActive, 145, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Boolean>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.IsActive = __value, _editEntity.IsActive)), 146, () => _editEntity.IsActive);
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(147, "\r\n\r\n                            ");
                        // Wrapper items with an empty caption and px-0 group two fields into one
                        // 4-column cell without adding a label or padding of their own.
                        __builder4.OpenComponent<DxFormLayoutItem>(148);
                        __builder4.AddAttribute(149, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                        __builder4.AddAttribute(150, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                        __builder4.AddAttribute(151, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("px-0"));
                        __builder4.AddAttribute(152, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object context) => (__builder5) => {
                            // Nested items span 12 columns of their 4-column parent, so Survey
                            // type and Delay each fill the cell's width and stack one above the
                            // other.
                            __builder5.OpenComponent<DxFormLayoutItem>(153);
                            __builder5.AddAttribute(154, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Type"]));
                            __builder5.AddAttribute(155, "CaptionCssClass", (object)"required-caption");
                            __builder5.AddAttribute(156, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            // The combo box binds to _editEntity.SurveyTypeObj, a KeyedItem<int>
                            // whose Id is the SurveyTypeId, not to SurveyTypeId itself, and its
                            // list is rebuilt from _editData.SurveyTypes on every render.
                            __builder5.AddAttribute(157, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                // Survey types are projected to id and localized name and sorted
                                // by that name, so the list order changes with the current
                                // culture.
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxComboBox_2(__builder6, 158, 159,
                                    _editData.SurveyTypes.Select(x => new KeyedItem<int>() {Id = x.SurveyTypeId, Name = Localizer.Localize(x.Names, AppState.Culture)}).
                                        OrderBy(x => x.Name).
                                        ToList(),
                                    160, "Name", 161, DevExpress.Blazor.DataGridFilteringMode.Contains, 162, DevExpress.Blazor.ListRenderMode.Entire, 163, _editEntity.SurveyTypeObj, 164, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::App_ConsoleDx.Models.KeyedItem<int>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.SurveyTypeObj = __value, _editEntity.SurveyTypeObj)), 165, () => _editEntity.SurveyTypeObj);
                                __builder6.AddMarkupContent(166, "\r\n                                    ");
                                // Errors for the type are keyed to SurveyTypeObj, so a validator
                                // has to report them against that member for this message to show
                                // them.
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_3(__builder6, 167, 168, () => _editEntity.SurveyTypeObj);
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(169, "\r\n\r\n                                ");
                            __builder5.OpenComponent<DxFormLayoutItem>(170);
                            __builder5.AddAttribute(171, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Delay"]));
                            __builder5.AddAttribute(172, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            // The Delay choices come from _hours with Name as the shown text and
                            // Id as the bound value, so each Id must convert to the short? that
                            // Delay holds.
                            __builder5.AddAttribute(173, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                // Delay is a nullable short selected from _hours by Id; the clear
                                // button sets it back to null.
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxComboBox_4(__builder6, 174, 175, _hours, 176, "Name", 177, "Id", 178, DevExpress.Blazor.DataGridFilteringMode.Contains, 179, DevExpress.Blazor.ListRenderMode.Entire, 180, DevExpress.Blazor.DataEditorClearButtonDisplayMode.Auto, 181, _editEntity.Delay, 182, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int16>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.Delay = __value, _editEntity.Delay)), 183, () => _editEntity.Delay);
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(184, "\r\n\r\n                            ");
                        __builder4.OpenComponent<DxFormLayoutItem>(185);
                        __builder4.AddAttribute(186, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                        __builder4.AddAttribute(187, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                        __builder4.AddAttribute(188, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("px-0"));
                        __builder4.AddAttribute(189, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object context) => (__builder5) => {
                            __builder5.OpenComponent<DxFormLayoutItem>(190);
                            __builder5.AddAttribute(191, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_ExpiresIn"]));
                            __builder5.AddAttribute(192, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            // ExpiresIn and the three other day fields share one pattern: a spin
                            // editor bound to a short? on the model, followed by a literal "Days"
                            // label inside an inline-wrapper div.
                            __builder5.AddAttribute(193, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                __builder6.OpenElement(194, "div");
                                __builder6.AddAttribute(195, "class", "inline-wrapper");
                                // The day fields bind on input, so the model updates while typing
                                // rather than on blur; each may be null.
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxSpinEdit_5(__builder6, 196, 197, false, 198, DevExpress.Blazor.BindValueMode.OnInput, 199, "spin-right", 200, _editEntity.ExpiresIn, 201, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int16>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.ExpiresIn = __value, _editEntity.ExpiresIn)), 202, () => _editEntity.ExpiresIn);
                                __builder6.AddMarkupContent(203, "\r\n                                        ");
                                __builder6.AddMarkupContent(204, "<span class=\"inline-second\">Days</span>");
                                __builder6.CloseElement();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(205, "\r\n\r\n                                ");
                            __builder5.OpenComponent<DxFormLayoutItem>(206);
                            __builder5.AddAttribute(207, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_NextInviteViewed"]));
                            __builder5.AddAttribute(208, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            __builder5.AddAttribute(209, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                __builder6.OpenElement(210, "div");
                                __builder6.AddAttribute(211, "class", "inline-wrapper");
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxSpinEdit_6(__builder6, 212, 213, false, 214, DevExpress.Blazor.BindValueMode.OnInput, 215, "spin-right", 216, _editEntity.NextInviteViewedDays, 217, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int16>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.NextInviteViewedDays = __value, _editEntity.NextInviteViewedDays)), 218, () => _editEntity.NextInviteViewedDays);
                                __builder6.AddMarkupContent(219, "\r\n                                        ");
                                __builder6.AddMarkupContent(220, "<span class=\"inline-second\">Days</span>");
                                __builder6.CloseElement();
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(221, "\r\n\r\n                            ");
                        // The third 4-column cell pairs ReminderEmailDays with
                        // NextInviteCompletedDays, as the second paired ExpiresIn with
                        // NextInviteViewedDays.
                        __builder4.OpenComponent<DxFormLayoutItem>(222);
                        __builder4.AddAttribute(223, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                        __builder4.AddAttribute(224, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                        __builder4.AddAttribute(225, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("px-0"));
                        __builder4.AddAttribute(226, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object context) => (__builder5) => {
                            // The same Survey_Reminder key also captions the reminder template
                            // picker in the email block below.
                            __builder5.OpenComponent<DxFormLayoutItem>(227);
                            __builder5.AddAttribute(228, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Reminder"]));
                            __builder5.AddAttribute(229, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            __builder5.AddAttribute(230, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                __builder6.OpenElement(231, "div");
                                __builder6.AddAttribute(232, "class", "inline-wrapper");
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxSpinEdit_7(__builder6, 233, 234, false, 235, DevExpress.Blazor.BindValueMode.OnInput, 236, "spin-right", 237, _editEntity.ReminderEmailDays, 238, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int16>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.ReminderEmailDays = __value, _editEntity.ReminderEmailDays)), 239, () => _editEntity.ReminderEmailDays);
                                __builder6.AddMarkupContent(240, "\r\n                                        ");
                                __builder6.AddMarkupContent(241, "<span class=\"inline-second\">Days</span>");
                                __builder6.CloseElement();
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(242, "\r\n\r\n                                ");
                            __builder5.OpenComponent<DxFormLayoutItem>(243);
                            __builder5.AddAttribute(244, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_NextInviteCompleted"]));
                            __builder5.AddAttribute(245, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                            __builder5.AddAttribute(246, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder6) => {
                                __builder6.OpenElement(247, "div");
                                __builder6.AddAttribute(248, "class", "inline-wrapper");
                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxSpinEdit_8(__builder6, 249, 250, false, 251, DevExpress.Blazor.BindValueMode.OnInput, 252, "spin-right", 253, _editEntity.NextInviteCompletedDays, 254, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int16>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _editEntity.NextInviteCompletedDays = __value, _editEntity.NextInviteCompletedDays)), 255, () => _editEntity.NextInviteCompletedDays);
                                __builder6.AddMarkupContent(256, "\r\n                                        ");
                                __builder6.AddMarkupContent(257, "<span class=\"inline-second\">Days</span>");
                                __builder6.CloseElement();
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(258, "\r\n\r\n                            ");
                        // The delivery group lists one block per entry in
                        // _editEntity.DeliveryMethods_List; each entry pairs a DeliveryMethod_
                        // lookup with an IsSelected flag bound to its block's header checkbox.
                        __builder4.OpenComponent<DxFormLayoutGroup>(259);
                        __builder4.AddAttribute(260, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_DeliveryMethod"]));
                        __builder4.AddAttribute(261, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                        // Delivery methods are marked required only for active surveys; inactive
                        // surveys can be saved as drafts without them.
                        __builder4.AddAttribute(262, "CaptionCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(_editEntity.IsActive ? "required-caption" : ""));
                        // Vertical captions here override the layout's horizontal ones, so the
                        // group title sits above the method blocks.
                        __builder4.AddAttribute(263, "CaptionPosition", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.CaptionPosition>(DevExpress.Blazor.CaptionPosition.Vertical));
                        __builder4.AddAttribute(264, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(265, "div");
                            __builder5.AddAttribute(266, "class", "col-md-12");
                            // This message covers the list as a whole, keyed to
                            // DeliveryMethods_List, and appears once above all method blocks
                            // rather than inside any of them.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_9(__builder5, 267, 268, () => _editEntity.DeliveryMethods_List);
                            __builder5.CloseElement();
                            // Each delivery method renders a different block keyed by its id: id 1
                            // shows template pickers, id 2 shows per-language receipt texts, any
                            // other id shows per-language invite, reminder and completion texts.
                            foreach (var item in _editEntity.DeliveryMethods_List)
                            {
                                // This block holds the three email template pickers, all disabled
                                // while the method is unchecked.
                                if (item.DeliveryMethod_.DeliveryMethodId == (int)DeliveryMethodType.Email)
                                {
                                    __builder5.OpenComponent<DxFormLayoutItem>(269);
                                    // At extra-large widths the email block takes 4 columns and
                                    // the receipt block 8, so the two can share one row (4 + 8 =
                                    // 12); blocks for any other method span all 12 columns.
                                    __builder5.AddAttribute(270, "ColSpanXl", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(4));
                                    __builder5.AddAttribute(271, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                                    // The _grpCtxt parameter is not read; the block reads item
                                    // from the enclosing foreach instead.
                                    __builder5.AddAttribute(272, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _grpCtxt) => (__builder6) => {
                                        __builder6.OpenComponent<DxFormLayoutGroup>(273);
                                        // The header is a checkbox bound to item.IsSelected with
                                        // the method's localized name as its label; because its
                                        // callback re-renders the page, checking it at once
                                        // enables the fields in that block and updates their
                                        // required markers.
                                        __builder6.AddAttribute(274, "HeaderTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IFormLayoutGroupInfo>)((DevExpress.Blazor.IFormLayoutGroupInfo context) => (__builder7) => {
                                            __builder7.OpenElement(275, "div");
                                            __builder7.AddAttribute(276, "class", "header-div dxbl-group-header");
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxCheckBox_10(__builder7, 277, 278, "remove-border", 279, item.IsSelected, 280, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => item.IsSelected = __value, item.IsSelected)), 281, () => item.IsSelected, 282, (__builder8) => {
                                                // Localizer.Localize picks the method's name for
                                                // AppState.Culture from its Names list.
                                                __builder8.AddContent(283, Localizer.Localize(item.DeliveryMethod_.Names, AppState.Culture));
                                            }
                                            );
                                            __builder7.CloseElement();
                                        }
                                        ));
                                        // The Items fragment holds the invite message and the
                                        // three template pickers, each spanning the group's 12
                                        // columns.
                                        __builder6.AddAttribute(284, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                            // Only the invite picker has a validation message in
                                            // this block; the reminder and completion pickers have
                                            // none.
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_11(__builder7, 285, 286, () => _editEntity.Invite_TemplateObj);
                                            __builder7.AddMarkupContent(287, "\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutItem>(288);
                                            __builder7.AddAttribute(289, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Invite"]));
                                            // pt-3 on the first picker and pt-1 on the second
                                            // space them below the header; the completion picker
                                            // adds no padding.
                                            __builder7.AddAttribute(290, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("pt-3 pb-1"));
                                            // The invite template is flagged required only when
                                            // this method is selected and the survey is active.
                                            __builder7.AddAttribute(291, "CaptionCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(item.IsSelected && _editEntity.IsActive ? "required-caption" : ""));
                                            __builder7.AddAttribute(292, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                            // Each template list is recomputed from
                                            // InviteTemplates(), ReminderTemplates() or
                                            // ResponseTemplates() on every render, and the same
                                            // three calls feed SurveyIncentives further down.
                                            __builder7.AddAttribute(293, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder8) => {
                                                // Selection goes through InviteTemplateChanged
                                                // rather than a direct binding, so any side effects
                                                // of picking a template happen there.
                                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxComboBox_12(__builder8, 294, 295, InviteTemplates(), 296, "Name", 297, DevExpress.Blazor.DataGridFilteringMode.Contains, 298, DevExpress.Blazor.ListRenderMode.Entire, 299, DevExpress.Blazor.DataEditorClearButtonDisplayMode.Auto, 300, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Lib_Common.Shared.Dto.EmailTemplateDTO>(this, (Lib_Common.Shared.Dto.EmailTemplateDTO x) => InviteTemplateChanged(x)), 301, () => _editEntity.Invite_TemplateObj, 302, _editEntity.Invite_TemplateObj, 303, item.IsSelected);
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                            __builder7.AddMarkupContent(304, "\r\n\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutItem>(305);
                                            __builder7.AddAttribute(306, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Reminder"]));
                                            __builder7.AddAttribute(307, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("pt-1 pb-1"));
                                            __builder7.AddAttribute(308, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                            __builder7.AddAttribute(309, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder8) => {
                                                // The reminder picker mirrors the invite picker: a
                                                // change handler instead of two-way binding, the
                                                // current Reminder_TemplateObj as value, and
                                                // item.IsSelected as its last argument.
                                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxComboBox_13(__builder8, 310, 311, ReminderTemplates(), 312, "Name", 313, DevExpress.Blazor.DataGridFilteringMode.Contains, 314, DevExpress.Blazor.ListRenderMode.Entire, 315, DevExpress.Blazor.DataEditorClearButtonDisplayMode.Auto, 316, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Lib_Common.Shared.Dto.EmailTemplateDTO>(this, (Lib_Common.Shared.Dto.EmailTemplateDTO x) => ReminderTemplateChanged(x)), 317, () => _editEntity.Reminder_TemplateObj, 318, _editEntity.Reminder_TemplateObj, 319, item.IsSelected);
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                            __builder7.AddMarkupContent(320, "\r\n\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutItem>(321);
                                            __builder7.AddAttribute(322, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_Completion"]));
                                            __builder7.AddAttribute(323, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                            __builder7.AddAttribute(324, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context) => (__builder8) => {
                                                // The Completion caption and the
                                                // CompletionTemplateChanged handler both act on
                                                // Response_TemplateObj, so completion and response
                                                // name the same template here.
                                                __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxComboBox_14(__builder8, 325, 326, ResponseTemplates(), 327, "Name", 328, DevExpress.Blazor.DataGridFilteringMode.Contains, 329, DevExpress.Blazor.ListRenderMode.Entire, 330, DevExpress.Blazor.DataEditorClearButtonDisplayMode.Auto, 331, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Lib_Common.Shared.Dto.EmailTemplateDTO>(this, (Lib_Common.Shared.Dto.EmailTemplateDTO x) => CompletionTemplateChanged(x)), 332, () => _editEntity.Response_TemplateObj, 333, _editEntity.Response_TemplateObj, 334, item.IsSelected);
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                        }
                                        ));
                                        __builder6.CloseComponent();
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                // This block lists one receipt text box per language entry in
                                // MessageReceipt; boxes are disabled while the method is
                                // unchecked.
                                if (item.DeliveryMethod_.DeliveryMethodId == (int)DeliveryMethodType.MessageReceipt)
                                {
                                    __builder5.OpenComponent<DxFormLayoutItem>(335);
                                    __builder5.AddAttribute(336, "ColSpanXl", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(8));
                                    __builder5.AddAttribute(337, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                                    __builder5.AddAttribute(338, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _grpCtxt) => (__builder6) => {
                                        // The receipt block's per-language captions carry no
                                        // required marker, unlike the invite, reminder and
                                        // completion texts in the other block.
                                        __builder6.OpenComponent<DxFormLayoutGroup>(339);
                                        __builder6.AddAttribute(340, "HeaderTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IFormLayoutGroupInfo>)((DevExpress.Blazor.IFormLayoutGroupInfo context) => (__builder7) => {
                                            __builder7.OpenElement(341, "div");
                                            __builder7.AddAttribute(342, "class", "header-div dxbl-group-header");
                                            // The same checkbox header pattern as the email block,
                                            // bound to this item's own IsSelected.
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxCheckBox_15(__builder7, 343, 344, "remove-border", 345, item.IsSelected, 346, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => item.IsSelected = __value, item.IsSelected)), 347, () => item.IsSelected, 348, (__builder8) => {
                                                __builder8.AddContent(349, Localizer.Localize(item.DeliveryMethod_.Names, AppState.Culture));
                                            }
                                            );
                                            __builder7.CloseElement();
                                        }
                                        ));
                                        __builder6.AddAttribute(350, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                            // Errors for the receipt texts are keyed to the
                                            // MessageReceipt list as a whole, not to single
                                            // language entries.
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_16(__builder7, 351, 352, () => _editEntity.MessageReceipt);
                                            __builder7.AddMarkupContent(353, "\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutGroup>(354);
                                            // The inner group's caption labels the per-language
                                            // boxes beneath the method's checkbox header.
                                            __builder7.AddAttribute(355, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_MessageReceipt"]));
                                            __builder7.AddAttribute(356, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("pt-1"));
                                            __builder7.AddAttribute(357, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                                // One text box is rendered per MessageReceipt entry,
                                                // in list order; a language with no entry gets no
                                                // box, so an entry for each language has to be in
                                                // the list before the form renders. A list holding
                                                // en-US and fr-CA entries, for example, gives
                                                // exactly two boxes.
                                                foreach (var localizedItem in _editEntity.MessageReceipt)
                                                {
                                                    // The caption is the culture name looked up from the
                                                    // entry's language code, one row per entry.
                                                    var cultureName = GetCultureName(localizedItem.LanguageCode);
                                                    __builder8.OpenComponent<DxFormLayoutItem>(358);
                                                    __builder8.AddAttribute(359, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(cultureName));
                                                    __builder8.AddAttribute(360, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                                    // Each lambda captures its own localizedItem, since
                                                    // a C# foreach variable is fresh on every pass, so
                                                    // an edit in one box lands in its matching entry and
                                                    // not in the last one.
                                                    __builder8.AddAttribute(361, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context123) => (__builder9) => {
                                                        __builder9.OpenComponent<DxTextBox>(362);
                                                        __builder9.AddAttribute(363, "Enabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(item.IsSelected));
                                                        __builder9.AddAttribute(364, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(localizedItem.Text));
                                                        // The callback writes into localizedItem.Text, an
                                                        // entry of _editEntity.MessageReceipt, so the list
                                                        // is updated in place without replacing the entry.
                                                        __builder9.AddAttribute(365, "TextChanged", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => localizedItem.Text = __value, localizedItem.Text))));
                                                        __builder9.AddAttribute(366, "TextExpression", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<System.String>>>(() => localizedItem.Text));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                }
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                        }
                                        ));
                                        __builder6.CloseComponent();
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                // Every other delivery method id shares this text layout.
                                if (item.DeliveryMethod_.DeliveryMethodId != (int)DeliveryMethodType.Email && item.DeliveryMethod_.DeliveryMethodId !=
                                (int)DeliveryMethodType.MessageReceipt)
                                {
                                    // This block spans all 12 columns and groups three text lists;
                                    // each group walks its own list, so the groups can show
                                    // different languages when InviteText, ReminderText and
                                    // ResponseText hold different entries.
                                    __builder5.OpenComponent<DxFormLayoutItem>(367);
                                    __builder5.AddAttribute(368, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                    __builder5.AddAttribute(369, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(@""));
                                    __builder5.AddAttribute(370, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _grpCtxt) => (__builder6) => {
                                        __builder6.OpenComponent<DxFormLayoutGroup>(371);
                                        __builder6.AddAttribute(372, "HeaderTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IFormLayoutGroupInfo>)((DevExpress.Blazor.IFormLayoutGroupInfo context) => (__builder7) => {
                                            __builder7.OpenElement(373, "div");
                                            __builder7.AddAttribute(374, "class", "header-div dxbl-group-header");
                                            // Each block's checkbox binds to its own item, so
                                            // several delivery methods can be selected at once.
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateDxCheckBox_17(__builder7, 375, 376, "remove-border", 377, item.IsSelected, 378, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => item.IsSelected = __value, item.IsSelected)), 379, () => item.IsSelected, 380, (__builder8) => {
                                                __builder8.AddContent(381, Localizer.Localize(item.DeliveryMethod_.Names, AppState.Culture));
                                            }
                                            );
                                            __builder7.CloseElement();
                                        }
                                        ));
                                        __builder6.AddAttribute(382, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                            __builder7.OpenElement(383, "div");
                                            __builder7.AddAttribute(384, "class", "col-md-12");
                                            // Only InviteText gets a validation message in this
                                            // block; the reminder and completion groups below have
                                            // none of their own.
                                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateValidationMessage_18(__builder7, 385, 386, () => _editEntity.InviteText);
                                            __builder7.CloseElement();
                                            __builder7.AddMarkupContent(387, "\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutGroup>(388);
                                            __builder7.AddAttribute(389, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_InviteText"]));
                                            __builder7.AddAttribute(390, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                                foreach (var localizedItem in _editEntity.InviteText)
                                                {
                                                    // GetCultureName turns the stored language code into
                                                    // the row caption; LanguageCode itself is never
                                                    // edited here, only Text.
                                                    var cultureName = GetCultureName(localizedItem.LanguageCode);
                                                    __builder8.OpenComponent<DxFormLayoutItem>(391);
                                                    __builder8.AddAttribute(392, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(cultureName));
                                                    // Invite text is required only for a selected method
                                                    // on an active survey, while reminder and completion
                                                    // texts below are flagged for any selected method.
                                                    __builder8.AddAttribute(393, "CaptionCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(item.IsSelected && _editEntity.IsActive ? "required-caption" : ""));
                                                    __builder8.AddAttribute(394, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                                    __builder8.AddAttribute(395, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context123) => (__builder9) => {
                                                        __builder9.OpenComponent<DxTextBox>(396);
                                                        __builder9.AddAttribute(397, "Enabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(item.IsSelected));
                                                        __builder9.AddAttribute(398, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(localizedItem.Text));
                                                        __builder9.AddAttribute(399, "TextChanged", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => localizedItem.Text = __value, localizedItem.Text))));
                                                        __builder9.AddAttribute(400, "TextExpression", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<System.String>>>(() => localizedItem.Text));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                }
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                            __builder7.AddMarkupContent(401, "\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutGroup>(402);
                                            __builder7.AddAttribute(403, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_ReminderText"]));
                                            __builder7.AddAttribute(404, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                                foreach (var localizedItem in _editEntity.ReminderText)
                                                {
                                                    var cultureName = GetCultureName(localizedItem.LanguageCode);
                                                    __builder8.OpenComponent<DxFormLayoutItem>(405);
                                                    __builder8.AddAttribute(406, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(cultureName));
                                                    __builder8.AddAttribute(407, "CaptionCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(item.IsSelected ? "required-caption" : ""));
                                                    __builder8.AddAttribute(408, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                                    __builder8.AddAttribute(409, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context123) => (__builder9) => {
                                                        __builder9.OpenComponent<DxTextBox>(410);
                                                        __builder9.AddAttribute(411, "Enabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(item.IsSelected));
                                                        __builder9.AddAttribute(412, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(localizedItem.Text));
                                                        __builder9.AddAttribute(413, "TextChanged", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => localizedItem.Text = __value, localizedItem.Text))));
                                                        __builder9.AddAttribute(414, "TextExpression", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<System.String>>>(() => localizedItem.Text));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                }
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                            __builder7.AddMarkupContent(415, "\r\n                                                        ");
                                            __builder7.OpenComponent<DxFormLayoutGroup>(416);
                                            __builder7.AddAttribute(417, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ResourceLocalizer["Survey_CompletionText"]));
                                            __builder7.AddAttribute(418, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                                foreach (var localizedItem in _editEntity.ResponseText)
                                                {
                                                    var cultureName = GetCultureName(localizedItem.LanguageCode);
                                                    __builder8.OpenComponent<DxFormLayoutItem>(419);
                                                    __builder8.AddAttribute(420, "Caption", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(cultureName));
                                                    __builder8.AddAttribute(421, "CaptionCssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(item.IsSelected ? "required-caption" : ""));
                                                    __builder8.AddAttribute(422, "ColSpanMd", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Int32>(12));
                                                    __builder8.AddAttribute(423, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<object>)((object _context123) => (__builder9) => {
                                                        __builder9.OpenComponent<DxTextBox>(424);
                                                        __builder9.AddAttribute(425, "Enabled", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(item.IsSelected));
                                                        __builder9.AddAttribute(426, "Text", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(localizedItem.Text));
                                                        __builder9.AddAttribute(427, "TextChanged", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => localizedItem.Text = __value, localizedItem.Text))));
                                                        __builder9.AddAttribute(428, "TextExpression", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<System.String>>>(() => localizedItem.Text));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                }
                                            }
                                            ));
                                            __builder7.CloseComponent();
                                        }
                                        ));
                                        __builder6.CloseComponent();
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                            }
                        }
                        ));
                        // Closing the delivery group ends the per-method blocks; the sections that
                        // follow are siblings inside the main form layout.
                        __builder4.CloseComponent();
                        // IsCustom is evaluated once per render and stored, so the two branches
                        // below can never both render; a null result renders neither
                        // SurveyTriggers nor SurveyExceptions.
                        var isCustom = IsCustom();
                        if (isCustom == true)
                        {
                            // The cascaded value is the incentives component reference, which is
                            // only assigned when SurveyIncentives below is captured; on the first
                            // render of the form it can still be null or point to a previous
                            // instance.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateCascadingValue_19(__builder4, 429, 430, _surveyIncentiveComponentRef, 431, (__builder5) =>
                            {
                                // SurveyTriggers receives the menu tree in _menuItems and the
                                // current picks in _selectedMenuItems, plus the same model and
                                // store hierarchies that SurveyExceptions gets in the other
                                // branch.
                                __builder5.OpenComponent<SurveyTriggers>(432);
                                __builder5.AddAttribute(433, "MenuItems", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::App_ConsoleDx.Models.TreeViewNestedItem>>(_menuItems));
                                __builder5.AddAttribute(434, "SelectedMenuItems", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::App_ConsoleDx.Models.TreeViewNestedItem>>(_selectedMenuItems));
                                __builder5.AddAttribute(435, "Data", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                                __builder5.AddAttribute(436, "StoreHierarchies", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.StoreHierarchyDTO>>(_editData.StoreHierarchies));
                                // This reference is assigned here and never cleared in this tree,
                                // so after the form switches to exceptions it can still point at a
                                // triggers instance that is no longer rendered.
                                __builder5.AddComponentReferenceCapture(437, __value => _surveyTriggersComponentRef = (SurveyTriggers)__value);
                                __builder5.CloseComponent();
                            }
                            );
                        }
                        if (isCustom == false)
                        {
                            // The exceptions block gets the same unnamed cascade of the incentives
                            // reference, so a child that takes a SurveyIncentives cascading
                            // parameter by type receives it in either branch.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateCascadingValue_20(__builder4, 438, 439, _surveyIncentiveComponentRef, 440, (__builder5) =>
                            {
                                __builder5.OpenComponent<SurveyExceptions>(441);
                                __builder5.AddAttribute(442, "Data", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                                __builder5.AddAttribute(443, "StoreHierarchies", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.StoreHierarchyDTO>>(_editData.StoreHierarchies));
                                __builder5.AddComponentReferenceCapture(444, __value => _surveyExceptionsComponentRef = (SurveyExceptions)__value);
                                __builder5.CloseComponent();
                            }
                            );
                        }
                        // SurveyBodyUI receives this page and the lookup data as named cascading
                        // values, so the names "SurveysComponent" and "LookupsData" must match the
                        // receiving parameters.
                        __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateCascadingValue_21(__builder4, 445, 446, "SurveysComponent", 447, this, 448, (__builder5) => {
                            // The inner cascade sits inside the outer one, so SurveyBodyUI and
                            // everything it renders can receive both the page and the lookups.
                            __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys.TypeInference.CreateCascadingValue_22(__builder5, 449, 450, "LookupsData", 451, _editData, 452, (__builder6) => {
                                __builder6.OpenComponent<SurveyBodyUI>(453);
                                // Data is the same _editEntity instance the fields above bind to,
                                // so body edits and top-level field edits act on one object.
                                __builder6.AddAttribute(454, "Data", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                                // This reference is captured by SurveyBodyQuestions only when the
                                // toolbar panel is shown, so SurveyBodyUI can receive null or a
                                // reference left over from an earlier render.
                                __builder6.AddAttribute(455, "SurveyBodyQuestions", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.SurveyBodyQuestions>(_surveyBodyQuestionRef));
                                // The grid form's EditContext is passed down so fields inside the
                                // survey body report validation into the same form as the fields
                                // above.
                                __builder6.AddAttribute(456, "EditContext", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.Forms.EditContext>(EditFormContext.EditContext));
                                // The key on SurveyBodyUI is what forces Blazor to discard and
                                // rebuild that component instead of patching it; changing
                                // _surveyBodyUIKey elsewhere is the way to reset its internal
                                // state, so keep the key tied to that field.
                                __builder6.SetKey(_surveyBodyUIKey);
                                __builder6.CloseComponent();
                            }
                            );
                        }
                        );
                        __builder4.AddMarkupContent(457, "\r\n\r\n                            ");
                        // SurveyIncentives renders after the triggers or exceptions block, so its
                        // reference capture happens later in the same render; components that read
                        // the cascaded reference see the new instance only after the next render.
                        __builder4.OpenComponent<SurveyIncentives>(458);
                        __builder4.AddAttribute(459, "Data", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                        // Incentives share the same EditContext, so their validation messages
                        // belong to the popup's form as well.
                        __builder4.AddAttribute(460, "EditContext", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.Forms.EditContext>(EditFormContext.EditContext));
                        // Triggers, exceptions and incentives all receive this same
                        // _editData.StoreHierarchies list instance.
                        __builder4.AddAttribute(461, "StoreHierarchies", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.StoreHierarchyDTO>>(_editData.StoreHierarchies));
                        // Coupons are rebuilt into new Coupon objects on every render with the
                        // current culture, so their order follows the localized display name and
                        // selections must be matched by CouponId, not by reference.
                        __builder4.AddAttribute(462, "Coupons", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::App_ConsoleDx.Models.Coupon>>(_editData.Coupons.Select(x => new Coupon(AppState.Culture) { CouponId = x.CouponId, PricePointGroupId = x.PricePointGroupId, Names = x.Names }).OrderBy(x => x.DisplayName).ToList()));
                        // The delegate lets the incentives component ask this page to refresh
                        // after it changes shared survey state.
                        __builder4.AddAttribute(463, "RefreshSurveyState", (global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.RefreshSurveyStateDelegate)(RefreshSurveyState));
                        // The three template lists are computed again here, so each method runs
                        // twice per render; both calls have to give the same entries for the
                        // pickers above and the incentives to agree.
                        __builder4.AddAttribute(464, "InviteTemplates", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.EmailTemplateDTO>>(InviteTemplates()));
                        __builder4.AddAttribute(465, "ReminderTemplates", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.EmailTemplateDTO>>(ReminderTemplates()));
                        __builder4.AddAttribute(466, "ResponseTemplates", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<global::Lib_Common.Shared.Dto.EmailTemplateDTO>>(ResponseTemplates()));
                        __builder4.AddComponentReferenceCapture(467, (__value) => {
                            // The cast holds because this capture sits inside the SurveyIncentives
                            // frame; each new instance overwrites the field.
                            _surveyIncentiveComponentRef = (SurveyIncentives)__value;
                        }
                        );
                        __builder4.CloseComponent();
                    }
                    ));
                    // Closing the main layout before the panel check keeps the questions panel a
                    // sibling of the editor within the same row.
                    __builder3.CloseComponent();
                    // The questions side panel exists only while ShowToolBarPanel is true; its
                    // width class and the editor body width both switch on the same flag so the
                    // two always add up to the full row.
                    if (ShowToolBarPanel)
                    {
                        __builder3.OpenComponent<DxFormLayout>(468);
                        // formViewStyle was computed at the top of the template from the same
                        // ShowToolBarPanel value, so the two width classes cannot disagree within
                        // one render.
                        __builder3.AddAttribute(469, "CssClass", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(formViewStyle));
                        __builder3.AddAttribute(470, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                            __builder4.OpenElement(471, "div");
                            // The panel reuses survey-editor-body for its viewport-based height,
                            // but the inline overflow:hidden overrides that class's scrolling, so
                            // any scrolling inside the panel has to come from SurveyBodyQuestions
                            // itself.
                            __builder4.AddAttribute(472, "class", "ps-2 survey-editor-body");
                            __builder4.AddAttribute(473, "style", "overflow:hidden;");
                            // The questions panel gets _editData directly as LookupsData, while
                            // SurveyBodyUI gets the same object through the named cascade.
                            __builder4.OpenComponent<SurveyBodyQuestions>(474);
                            __builder4.AddAttribute(475, "LookupsData", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Lib_Common.Shared.Dto.SurveyEditDataDTO>(_editData));
                            // The panel and the body editor receive the same _editEntity instance,
                            // so edits made through either act on one model.
                            __builder4.AddAttribute(476, "Data", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                            // The questions panel calls back through this delegate to show or hide
                            // the toolbar panel.
                            __builder4.AddAttribute(477, "SetToolBar", (object)(SetToolBarDelegate)(SetToolBar));
                            __builder4.AddComponentReferenceCapture(478, (__value) => {
                                _surveyBodyQuestionRef = (SurveyBodyQuestions)__value;
                            }
                            );
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                        }
                        ));
                        __builder3.CloseComponent();
                    }
                    // Closing the row here places the qualifying question popup after the row,
                    // still inside the edit form template.
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(479, "\r\n                    ");
                    // The qualifying question popup sits outside the form layout but shares the
                    // same edit form context and model.
                    __builder3.OpenComponent<SurveyQualifyQuestionPopup>(480);
                    // The popup receives the grid's template context itself, not only its
                    // EditContext, together with the same _editEntity.
                    __builder3.AddAttribute(481, "EditFormContext", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.GridEditFormTemplateContext>(EditFormContext));
                    __builder3.AddAttribute(482, "EditSurveyModel", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::App_ConsoleDx.Features.Surveys.Surveys.Surveys.SurveyEditModel>(_editEntity));
                    __builder3.CloseComponent();
                }
                ));
                // _grid is assigned only after the grid first renders, which needs _surveys to be
                // non-null, so page code has to check it before calling into the grid.
                __builder2.AddComponentReferenceCapture(483, (__value) => {
                    _grid = (global::DevExpress.Blazor.DxGrid)__value;
                }
                );
                __builder2.CloseComponent();
            }
        }
        ));
        // Users without the role see only the NotAuthorized component.
        __builder.AddAttribute(484, "NotAuthorized", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState authState) => (__builder2) => {
            __builder2.OpenComponent<App_ConsoleDx.Auth.NotAuth>(485);
            __builder2.CloseComponent();
        }
        ));
        // The style block is added after AuthorizeView closes, so it is emitted for every visitor,
        // authorized or not, and it forces the editor dropdown buttons to a white background with
        // !important.
        __builder.CloseComponent();
        // The editor body height is tied to the viewport so the popup form scrolls internally
        // instead of growing past the screen.
        __builder.AddMarkupContent(486, "<style>\r\n    .dxbs-editor-dropdown-button {\r\n        color: #212529 !important;\r\n        background-color: #fff !important;\r\n        border-color: #fff !important;\r\n    }\r\n\r\n    .survey-editor-body {\r\n        overflow-y: auto;\r\n        overflow-x: hidden;\r\n        height: calc(100vh - 11rem);\r\n        min-width:380px;\r\n        animation: formOpenAnimationSurvey 0.5s ease-in-out forwards, showContent 0.5s ease-in-out forwards;\r\n    }\r\n\r\n</style>");
    }
}
