/*
 * Razor component code that keeps a chosen store-creation action and a set of copy-from options in
 * sync with the bound edit model. Each choice is written by reflection into an edit model property
 * whose name comes from a parameter: the action goes to CreateActionAttributeName, and the options
 * go to the property named by StoreCultures. When creating a new entity that has a default,
 * initialization picks the starting action and sends it through the same setter.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.StoreEditor;
using Lib_Common.Shared.Extensions;
using Lib_Common.Shared.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace App_ConsoleDx.Features.Stores;

[Authorize]
public partial class StoreGroupAction : LocalizedComponent
{
    [Parameter] public bool Enabled { get; set; }

    [Parameter] public bool IsNew { get; set; }

    [Parameter] public StoreEditModel EditEntity { get; set; }

    [Parameter] public string CreateActionAttributeName { get; set; }

    [Parameter] public Dictionary<StoreCreateAction, string> Actions { get; set; } = new();

    [Parameter] public string Caption { get; set; }

    [Parameter] public StoreCreateAction? DefaultValue { get; set; }

    [Parameter] public List<CopyFromOption> List { get; set; } = new();

    [Parameter] public bool IsMultiSelect { get; set; }

    [Parameter] public string StoreCultures { get; set; }

    [Parameter] public string GroupName { get; set; }

    public KeyValuePair<StoreCreateAction, string> _value { get; set; }
    private IEnumerable<CopyFromOption> _listValues { get; set; } = new List<CopyFromOption>();

    protected override void OnInitialized()
    {
        base.OnInitialized();

        if (IsNew)
        {
            if (DefaultValue.HasValue)
            {
                // A first corporate store always starts with FirstOne, whatever DefaultValue says;
                // First throws if Actions lacks the chosen key.
                if (!EditEntity.IsFirstCorporateStore)
                {
                    _value = Actions
                        .First(x => x.Key == DefaultValue);
                }
                else
                {
                    _value = Actions
                        .First(x => x.Key == StoreCreateAction.FirstOne);
                }

                // Pushes the initial choice into the model so the property matches the displayed
                // selection.
                ActionValueChanged(_value);
            }
        }
    }

    // StoreCreateAction, string
    private void ActionValueChanged(KeyValuePair<StoreCreateAction, string> newValue)
    {
        var modelType = EditEntity.GetType();
        var info = modelType.GetProperty(CreateActionAttributeName);
        // Convert.ChangeType lets the enum key land in a property of another compatible type, such
        // as its underlying integer.
        info.SetValue(EditEntity, Convert.ChangeType(newValue.Key, info.PropertyType), null);
        _value = newValue;
    }

    private void ListValueChanged(IEnumerable<CopyFromOption> values)
    {
        _listValues = values;

        // With no property name given, the selection is kept locally and the model is left
        // untouched.
        if(StoreCultures == null)
        {
            return;
        }

        var modelType = EditEntity.GetType();
        var info = modelType.GetProperty(StoreCultures);
        // An empty selection is stored as an empty string; otherwise the property receives a JSON
        // array of the selected keys.
        var value = _listValues.Count() == 0 ? string.Empty : JsonConvert.SerializeObject(_listValues.Select(x => x.Key).ToList());
        info.SetValue(EditEntity, Convert.ChangeType(value, info.PropertyType), null);
    }
}
