/*
 * Shows a popup dialog for deactivating a coupon, or deactivating and removing it, across a chosen
 * store hierarchy and a set of its stores. The host calls OpenDlg, which loads hierarchies through
 * the repo when the Hiers parameter is null or empty and passes them back through HiersChanged. It
 * then builds a fresh DeactivateCouponObj with its EditContext and makes the popup visible. The
 * render tree is built by hand: an EditForm wraps a form layout whose combo box sets the entity's
 * Hier, and a cascaded SelectedStores list feeds the checkbox tree. Submit validates and hands the
 * entity to the Submitted callback.
 */
using System.Linq.Expressions;
using App_ConsoleDx.Components;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.ComponentModel.DataAnnotations;

namespace App_ConsoleDx.Features.MenuManagement.Coupons;

[Authorize]
public class DeactivateCoupon : ComponentBase
{
    [Inject]
    private ApiExceptionHandler apiExHandler { get; set; }
    [Inject]
    private IStoreHierarchyRepo _hierRepo { get; set; }
    [Inject]
    private AppStateService appState { get; set; }

    [Parameter]
    public List<StoreHierarchyDTO> Hiers { get; set; }

    [Parameter]
    public EventCallback<List<StoreHierarchyDTO>> HiersChanged { get; set; }

    [Parameter]
    public EventCallback<DeactivateCouponObj> Submitted { get; set; }

    /// <summary>
    /// Set to true when validation fails and kept in sync two-way with ValidationPopupCustom.
    /// </summary>
    private bool _validPopupOpen;
    /// <summary>
    /// OpenDlg assigns both _editContext and _entity before the popup is made visible; the body
    /// reads _entity.Hier directly.
    /// </summary>
    private EditContext _editContext;
    private DeactivateCouponObj _entity;
    private bool _isVisible { get; set; }
    private bool _isRemove { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals per call site, as Blazor's diffing needs; the footer's
    /// numbers start at 42 and do not overlap the body's.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxPopup>(0);
        builder.AddAttribute(1, "ShowFooter", true);
        builder.AddAttribute(2, "CloseOnEscape", false);
        builder.AddAttribute(3, "CloseOnOutsideClick", false);
        builder.AddAttribute(4, "HeaderText", _isRemove ? "Deactivate & Remove Coupon" : "Deactivate Coupon");
        builder.AddAttribute(5, "Visible", _isVisible);
        // Escape and outside clicks are disabled, so this only records visibility changes that
        // DxPopup itself reports.
        builder.AddAttribute(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _isVisible = value; }));
        // The IPopupElementInfo argument is ignored; body and footer render through instance
        // methods, so each render reads the current field values.
        builder.AddAttribute(7, "BodyTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderBody));
        builder.AddAttribute(42, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderFooter));
        builder.CloseComponent();
    }

    private void RenderBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(8);
        builder.AddAttribute(9, "EditContext", _editContext);
        // The supplied EditContext argument is ignored because the form is bound to _editContext.
        builder.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(_ => RenderFormLayout));
        builder.CloseComponent();
    }

    private void RenderFormLayout(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxFormLayout>(11);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(layout =>
        {
            layout.OpenComponent<DataAnnotationsValidator>(13);
            layout.CloseComponent();

            layout.OpenComponent<ValidationPopupCustom>(15);
            layout.AddAttribute(16, "ValidPopupOpen", _validPopupOpen);
            layout.AddAttribute(17, "ValidPopupOpenChanged", EventCallback.Factory.Create<bool>(this, value => { _validPopupOpen = value; }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(19);
            layout.AddAttribute(20, "ColSpanMd", 12);
            layout.AddAttribute(21, "CssClass", "px-4");
            layout.AddAttribute(22, "ChildContent", (RenderFragment<object>)(_ => RenderHierItem));
            layout.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderHierItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(23, "<label class=\"dxbl-fl-cpt dxbl-text required-caption ps-0\" style=\"color:#333333;\">\r\n                        Store Hierarchy\r\n                    </label>");

        // The DTO is both item and value type, so the selected object itself becomes _entity.Hier.
        builder.OpenComponent<DxComboBox<StoreHierarchyDTO, StoreHierarchyDTO>>(24);
        builder.AddAttribute(25, "Data", Hiers);
        builder.AddAttribute(26, "FilteringMode", DataGridFilteringMode.Contains);
        builder.AddAttribute(27, "ListRenderMode", ListRenderMode.Entire);
        builder.AddAttribute(28, "TextFieldName", "Name");
        builder.AddAttribute(29, "Value", _entity.Hier);
        // Points validation at the Required Hier property, so its message attaches to this combo
        // box.
        builder.AddAttribute(30, "ValueExpression", (Expression<Func<StoreHierarchyDTO>>)(() => _entity.Hier));
        // Changes go through SelectedHierChanged rather than straight assignment, so that the
        // store selection is cleared as well.
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<StoreHierarchyDTO>(this, SelectedHierChanged));
        builder.AddAttribute(32, "CssClass", "mb-1");
        builder.CloseComponent();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "hier-list pt-2");
        // Cascades the entity's SelectedStores list to the checkbox tree, which is rendered only
        // once a hierarchy has been chosen.
        builder.OpenComponent<CascadingValue<List<TreeDataItem>>>(36);
        builder.AddAttribute(37, "Value", _entity.SelectedStores);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(inner =>
        {
            if (_entity.Hier != null)
            {
                inner.OpenComponent<StoreHierarchyWCheckbox>(39);
                inner.AddAttribute(40, "StoreHierarchy", _entity.Hier);
                inner.AddAttribute(41, "PreserveSelected", true);
                inner.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderFooter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxButton>(43);
        builder.AddAttribute(44, "Text", _isRemove ? "Deactivate & Remove" : "Deactivate");
        builder.AddAttribute(45, "RenderStyle", ButtonRenderStyle.Primary);
        builder.AddAttribute(46, "SubmitFormOnClick", true);
        builder.AddAttribute(47, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
        builder.AddAttribute(48, "CssClass", "me-2");
        builder.CloseComponent();

        builder.OpenComponent<DxButton>(50);
        builder.AddAttribute(51, "RenderStyle", ButtonRenderStyle.Secondary);
        builder.AddAttribute(52, "SubmitFormOnClick", false);
        builder.AddAttribute(53, "Text", "Cancel");
        // Cancel only hides the dialog; the leftover entity is replaced on the next OpenDlg.
        builder.AddAttribute(54, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _isVisible = false; }));
        builder.CloseComponent();
    }

    private async Task Submit()
    {
        // Only Hier is marked Required, so a submit with no stores selected still passes
        // validation.
        if (_editContext.Validate())
        {
            // After a successful submit the entity is handed to the host, reset, and the dialog is hidden.
            _entity.IsRemoved = _isRemove;
            // The host receives the current instance; replacing _entity afterwards does not change
            // what the host holds.
            await Submitted.InvokeAsync(_entity);
            _entity = new();
            _isVisible = false;
        }
        else
        {
            // Failed validation leaves the dialog open and shows the validation popup.
            _validPopupOpen = true;
        }
    }

    public async Task OpenDlg(bool isRemove)
    {
        // Cleared in the finally block, so the flag resets even when loading throws.
        appState.InProgress = true;
        try
        {
            // A repo call that returns an empty list leaves Hiers empty, so the next open fetches
            // again.
            if (Hiers == null || !Hiers.Any())
            {
                Hiers = await _hierRepo.GetStoreHierarchiesAsync();
                // Hands the loaded list to the parent, so later opens can reuse it instead of
                // calling the repo.
                await HiersChanged.InvokeAsync(Hiers);
            }

            // Each open starts with a new entity and context, so an earlier selection or
            // validation state does not carry over.
            _isRemove = isRemove;
            _entity = new();
            _editContext = new(_entity);
        }
        catch (ApiException e)
        {
            apiExHandler.HandleApiException(e);
            // The dialog still shows below, so a first open whose load failed needs an entity and
            // context to render.
            _entity ??= new();
            _editContext ??= new(_entity);
        }
        finally
        {
            appState.InProgress = false;
            // The dialog is shown even after an ApiException, with whatever Hiers is already held.
            _isVisible = true;
            StateHasChanged();
        }
    }

    private void OnClosed()
    {
        _isVisible = false;
    }

    private void SelectedHierChanged(StoreHierarchyDTO hier)
    {
        _entity.Hier = hier;

        // A new, empty list gives the cascaded value a new instance, so the checkbox tree for the
        // newly chosen hierarchy starts with nothing selected.
        _entity.SelectedStores = new List<TreeDataItem>();
    }

    /// <summary>
    /// The form model; IsRemoved is not edited in the form and is copied from _isRemove at submit.
    /// </summary>
    public class DeactivateCouponObj
    {
        public bool IsRemoved { get; set; }
        [Required]
        public StoreHierarchyDTO Hier { get; set; }

        public List<TreeDataItem> SelectedStores { get; set; }
    }
}
