/*
 * Wraps a DevExpress combo box around a list of objects whose element type is chosen at run time
 * by TypeId. On initialization, and whenever GetDataAsync is called again, the list factory
 * supplies both the items and their type, and that type decides which property the box shows as
 * text. Selection changes go straight to the parent through SetIemChanged, while the current value
 * is held in a private wrapper object.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared.Abstract;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace App_ConsoleDx.Features.Reports.Core;

[Authorize]
public class GenericReportListCombobox : LocalizedComponent
{
    [Parameter]
    public int TypeId { get; set; }

    [Parameter]
    public EventCallback<object> SetIemChanged { get; set; }
    [Inject]
    private IJSRuntime jsRuntime { get; set; }

    [Inject]
    IStringLocalizer<Resource> _localizer { get; set; }

    [Inject]
    ApiExceptionHandler apiExHandler { get; set; }

    [Inject]
    IGenericListFactory _listFactory {  get; set; }

    private GenericItem _gen = new();
    private List<object> objectList;
    private Type _objectType;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxComboBox<object, object>>(0);
        builder.AddAttribute(1, "Data", objectList);
        builder.AddAttribute(2, "FilteringMode", DataGridFilteringMode.Contains);
        builder.AddAttribute(3, "ListRenderMode", ListRenderMode.Virtual);
        builder.AddAttribute(4, "TextFieldName", GetFieldName());
        builder.AddAttribute(5, "SelectedItemChanged", EventCallback.Factory.Create<object>(this, async (object item) => await SetIemChanged.InvokeAsync(item)));
        builder.AddAttribute(6, "Value", _gen.Item);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<object>(this, value => { _gen.Item = value; }));
        // ValueChanged and ValueExpression bind the box's value to _gen.Item in both directions.
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<object>>)(() => _gen.Item));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        await GetDataAsync();
    }

    public async Task GetDataAsync()
    {
        try
        {
            AppState.InProgress = true;

            // These are cleared before the call so that, if the factory throws, the box shows no
            // items and no stale selection rather than the previous type's data.
            _gen = new();
            objectList = null;
            _objectType = null;
            (objectList, _objectType) = await _listFactory.GenerateListAndTypeAsync(TypeId);
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }
    private string GetFieldName()
    {
        // The result can only be "LocalizedName", when the element type has a public property of
        // that name, or "UnknownField", when the type is null (before loading or after a failure)
        // or lacks that property.
        return _objectType?.GetProperty("LocalizedName")?.Name ?? "UnknownField";
    }

    private class GenericItem
    {
        [Required]
        public object Item { get; set; }
    }
}
