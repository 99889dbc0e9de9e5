/*
 * Shared base for report parameter components that pick one keyed item from a list. For a List
 * control that is not multi-select, it renders a DevExpress form item holding a filterable combo
 * box over ItemsList. Picking an item stores it and tells the IParamsContainer, which the
 * component registers with after its first render. Derived classes load ItemsList in
 * RefreshDataAsync, reached through InternalDataRefeshAsync so the optional "All" entry is added
 * afterwards. They react to other parameters in ReportParameterChangedAsync.
 */
using App_ConsoleDx.Services;
using App_ConsoleDx.Repos.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using App_ConsoleDx.Shared.ResourceFiles;
using App_ConsoleDx.Features.Reports.Params.ParamModel;
using App_ConsoleDx.Models;
using DevExpress.Blazor;
using Newtonsoft.Json;

namespace App_ConsoleDx.Features.Reports.Params;

[Authorize]
public abstract class ReportParamBase<T, TListItem> : ComponentBase, IReportParameterComponent
    where TListItem : KeyedItem<T>
{
    protected abstract Task RefreshDataAsync();
    private TListItem _singleSelectedItem = default!;
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Multi-select or non-List parameters render nothing here.
        if (Param.ControlType == UIControlEnum.List && !this._isMultiSelect())
        {
            __builder.OpenComponent<DxFormLayoutItem>(0);
            __builder.AddAttribute(1, "ColSpanMd", Param.ColSpan);
            __builder.AddAttribute(2, "ColSpanSm", 1);
            __builder.AddAttribute(3, "Caption", Param.Caption);
            __builder.AddAttribute(4, "ChildContent", new RenderFragment<object>((context) => (__builder2) =>
            {
#pragma warning disable 1998

                __builder2.OpenComponent<DxComboBox<TListItem, TListItem>>(0);
                __builder2.AddAttribute(1, "Data", ItemsList);
                __builder2.AddAttribute(2, "TextFieldName", "Name");
                __builder2.AddAttribute(3, "FilteringMode", DataGridFilteringMode.Contains); ;
                __builder2.AddAttribute(4, "ListRenderMode", ListRenderMode.Entire);
                __builder2.AddAttribute(5, "Value", SingleSelectedItem);
                __builder2.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<TListItem>(this, __value => SingleSelectedItem = __value));
                __builder2.AddAttribute(7, "ValueExpression", (System.Linq.Expressions.Expression<Func<TListItem>>)(() => SingleSelectedItem));
                __builder2.CloseComponent();

#pragma warning restore 1998
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Returns one id for a single selection and an empty array otherwise. Multi-select parameters
    /// get an empty array here unless a derived class overrides this.
    /// </summary>
    public virtual T[] GetValue()
    {
        if (!this._isMultiSelect() && _singleSelectedItem is not null)
        {
            return new[] { _singleSelectedItem.Id };
        }
        return new T[] { };
    }

    /// <summary>
    /// Produces a JSON array of the ids, for example "[42]" for one int id or "[]" when nothing is
    /// selected.
    /// </summary>
    public string GetParameterValue()
    {
        return JsonConvert.SerializeObject(GetValue());
    }
    protected TListItem SingleSelectedItem
    {
        get
        {
            return _singleSelectedItem;
        }
        // Every assignment, including null from RemoveSelection, reports the whole item, not just
        // its id, to the container under this component's Type. It then asks the container to
        // re-render.
        set
        {
            _singleSelectedItem = value;
            if (Container is not null)
            {
                Container.NotifyParamValueChangedAsync(Type, value);
                Container.DoStateHasChanged();
            }
        }
    }

    public ReportParamEnum Type { get; set; }
    [Inject]
    protected AppStateService AppState { get; set; } = default!;
    [Inject]
    protected ApiExceptionHandler ApiExHandler { get; set; } = default!;
    [Inject]
    protected IStringLocalizer<Resource> ResourceLocalizer { get; set; } = default!;





    [Parameter] public IParamsContainer? Container { get; set; }
    /// <summary>
    /// A missing IsMultiSelect counts as single select.
    /// </summary>
    private bool _isMultiSelect()
    {
        if (Param.IsMultiSelect.HasValue)
        {
            return Param.IsMultiSelect.Value;
        }
        return false;
    }

    [Parameter] public ReportParameter Param { get; set; } = default!;

    protected void RemoveSelection()
    {
        SingleSelectedItem = default!;
    }
    /// <summary>
    /// Types other than Menu and MenuItem get the name "undefined".
    /// </summary>
    public string GetParameterName()
    {
        return Type switch
        {
            ReportParamEnum.Menu => "menus",
            ReportParamEnum.MenuItem => "items",
            _ => "undefined"
        };
    }
    protected List<TListItem> ItemsList { get; set; } = new();
    /// <summary>
    /// The default only yields; derived classes override it to react to another parameter's change.
    /// </summary>
    public virtual async Task ReportParameterChangedAsync(ReportParamEnum param, object value)
    {
        await Task.Yield();
    }
    /// <summary>
    /// Registers only on the first render, so the container learns of this component once it has
    /// rendered.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            if (Container is not null)
            {
                Container.AddParamComponent(this);
                Container.DoStateHasChanged();
            }
        }
    }
    public bool IsParameterSet()
    {
        return GetValue().Any();
    }
    /// <summary>
    /// Supplies the sentinel id for the "All" entry: -1 for int and "-1" for string. For other
    /// reference types it returns null, which makes HandleShowAllOptionInList skip the entry.
    /// </summary>
    static T GetDefaultValue()
    {
        // We only support string and int types.
        if (typeof(T) == typeof(string))
        {
            return (T)(object)"-1";
        }
        else if (typeof(T) == typeof(int))
        {
            return (T)(object)-1;

        }
        return default!;
    }
    /// <summary>
    /// Order matters here: RefreshDataAsync replaces ItemsList, so the All entry must be inserted
    /// after the load.
    /// </summary>
    protected async Task InternalDataRefeshAsync()
    {
        await RefreshDataAsync();
        HandleShowAllOptionInList();
    }
    protected void HandleShowAllOptionInList()
    {
        // Example: three menus with ShowAllOptionInList set give four entries, the first with Id
        // -1 and the localized All_Items name. With zero or one item, no All entry is added.
        if (ItemsList.Count > 1)
        {
            if (this.Param.Options is not null)
            {
                if (this.Param.Options.ShowAllOptionInList)
                {
                    T? defaultValue = GetDefaultValue();
                    if (defaultValue is not null)
                    {
                        KeyedItem<T> newItem = new KeyedItem<T>()
                        {
                            Id = defaultValue,
                            Name = ResourceLocalizer["All_Items"]
                        };

                        ItemsList.Insert(0, (newItem as TListItem)!);
                    }

                }
            }
        }
        StateHasChanged();
    }
}
