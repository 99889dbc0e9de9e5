/*
 * Adds DevExpress and Blazor components to a render tree for a page, so that each component's
 * generic type arguments are inferred from the values passed in rather than spelled out. Every
 * method follows the same sequence: open one component at the caller's sequence number, add each
 * attribute under its own caller-supplied sequence number, then close the component. This leaves
 * the builder at the same depth it started at. The numbered public entry points forward to a few
 * private bodies that hold the shared attribute lists. The class keeps no state, so calls may come
 * in whatever order the page's markup needs.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;

// The generic-component helper the Razor compiler makes beside a page; Surveys.RenderTree.cs calls it.
namespace __Blazor.App_ConsoleDx.Features.Surveys.Surveys.Surveys
{
    internal static class TypeInference
    {
        /// <summary>
        /// Adds a ValidationMessage for the field the expression points at. The For expression is
        /// how the component finds that field's messages in the cascading edit context, so it needs
        /// to be a member access such as () =&gt; model.Name, and T is inferred from it (string in
        /// that example).
        /// </summary>
        private static void Validation<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0)
        {
            // The attributes below belong to this component only because they come between the
            // open and CloseComponent. Blazor throws if an attribute is added anywhere other than
            // directly after an element or component frame.
            b.OpenComponent<ValidationMessage<T>>(seq);
            b.AddAttribute(s0, "For", a0);
            b.CloseComponent();
        }

        /// <summary>
        /// These six entry points differ only by name and all add the same one-attribute component.
        /// What keeps each caller's frames apart when the tree is diffed on the next render is the
        /// seq and s0 values that caller passes.
        /// </summary>
        public static void CreateValidationMessage_0<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);
        public static void CreateValidationMessage_3<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);
        public static void CreateValidationMessage_9<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);
        public static void CreateValidationMessage_11<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);
        public static void CreateValidationMessage_16<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);
        public static void CreateValidationMessage_18<T>(RenderTreeBuilder b, int seq, int s0, Expression<Func<T>> a0) => Validation(b, seq, s0, a0);

        /// <summary>
        /// Adds a checkbox with no child content, binding its state through Checked, CheckedChanged
        /// and CheckedExpression. T comes from isChecked, so a bool gives DxCheckBox&lt;bool&gt;
        /// and a bool? gives DxCheckBox&lt;bool?&gt;. The callback and the expression must use that
        /// same T or the call will not compile.
        /// </summary>
        public static void CreateDxCheckBox_1<T>(RenderTreeBuilder b, int seq, int s0, string cssClass, int s1, T isChecked, int s2, EventCallback<T> checkedChanged, int s3, Expression<Func<T>> checkedExpression)
        {
            b.OpenComponent<DxCheckBox<T>>(seq);
            b.AddAttribute(s0, "CssClass", cssClass);
            b.AddAttribute(s1, "Checked", isChecked);
            b.AddAttribute(s2, "CheckedChanged", checkedChanged);
            b.AddAttribute(s3, "CheckedExpression", checkedExpression);
            b.CloseComponent();
        }

        /// <summary>
        /// Adds the same attributes as CreateDxCheckBox_1 plus ChildContent, the fragment passed as
        /// the checkbox's content. This body serves the three numbered entry points that follow it.
        /// </summary>
        private static void CheckBox<T>(RenderTreeBuilder b, int seq, int s0, string cssClass, int s1, T isChecked, int s2, EventCallback<T> checkedChanged, int s3, Expression<Func<T>> checkedExpression, int s4, RenderFragment childContent)
        {
            b.OpenComponent<DxCheckBox<T>>(seq);
            b.AddAttribute(s0, "CssClass", cssClass);
            b.AddAttribute(s1, "Checked", isChecked);
            b.AddAttribute(s2, "CheckedChanged", checkedChanged);
            b.AddAttribute(s3, "CheckedExpression", checkedExpression);
            b.AddAttribute(s4, "ChildContent", childContent);
            b.CloseComponent();
        }

        public static void CreateDxCheckBox_10<T>(RenderTreeBuilder b, int seq, int s0, string cssClass, int s1, T isChecked, int s2, EventCallback<T> checkedChanged, int s3, Expression<Func<T>> checkedExpression, int s4, RenderFragment childContent) => CheckBox(b, seq, s0, cssClass, s1, isChecked, s2, checkedChanged, s3, checkedExpression, s4, childContent);
        public static void CreateDxCheckBox_15<T>(RenderTreeBuilder b, int seq, int s0, string cssClass, int s1, T isChecked, int s2, EventCallback<T> checkedChanged, int s3, Expression<Func<T>> checkedExpression, int s4, RenderFragment childContent) => CheckBox(b, seq, s0, cssClass, s1, isChecked, s2, checkedChanged, s3, checkedExpression, s4, childContent);
        public static void CreateDxCheckBox_17<T>(RenderTreeBuilder b, int seq, int s0, string cssClass, int s1, T isChecked, int s2, EventCallback<T> checkedChanged, int s3, Expression<Func<T>> checkedExpression, int s4, RenderFragment childContent) => CheckBox(b, seq, s0, cssClass, s1, isChecked, s2, checkedChanged, s3, checkedExpression, s4, childContent);

        /// <summary>
        /// Adds a combo box over data, naming its display member by textFieldName. TData is
        /// inferred from data and TValue from value, so the two may differ, but ValueChanged and
        /// ValueExpression must carry the same TValue as value.
        /// </summary>
        public static void CreateDxComboBox_2<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, DataGridFilteringMode filteringMode, int s3, ListRenderMode listRenderMode, int s4, TValue value, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression)
        {
            b.OpenComponent<DxComboBox<TData, TValue>>(seq);
            b.AddAttribute(s0, "Data", data);
            b.AddAttribute(s1, "TextFieldName", textFieldName);
            b.AddAttribute(s2, "FilteringMode", filteringMode);
            b.AddAttribute(s3, "ListRenderMode", listRenderMode);
            // Value, ValueChanged and ValueExpression together form the two-way binding pair: the
            // component reports edits through the callback, and the expression names the field
            // those edits go back to.
            b.AddAttribute(s4, "Value", value);
            b.AddAttribute(s5, "ValueChanged", valueChanged);
            b.AddAttribute(s6, "ValueExpression", valueExpression);
            b.CloseComponent();
        }

        /// <summary>
        /// Differs from CreateDxComboBox_2 by adding ValueFieldName and ClearButtonDisplayMode,
        /// which shifts the later attributes along. A caller must pass nine attribute sequence
        /// numbers in this exact order; for example, value goes with s6 here, not with s4 as in _2.
        /// </summary>
        public static void CreateDxComboBox_4<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, string valueFieldName, int s3, DataGridFilteringMode filteringMode, int s4, ListRenderMode listRenderMode, int s5, DataEditorClearButtonDisplayMode clearButtonDisplayMode, int s6, TValue value, int s7, EventCallback<TValue> valueChanged, int s8, Expression<Func<TValue>> valueExpression)
        {
            b.OpenComponent<DxComboBox<TData, TValue>>(seq);
            b.AddAttribute(s0, "Data", data);
            b.AddAttribute(s1, "TextFieldName", textFieldName);
            b.AddAttribute(s2, "ValueFieldName", valueFieldName);
            b.AddAttribute(s3, "FilteringMode", filteringMode);
            b.AddAttribute(s4, "ListRenderMode", listRenderMode);
            b.AddAttribute(s5, "ClearButtonDisplayMode", clearButtonDisplayMode);
            b.AddAttribute(s6, "Value", value);
            b.AddAttribute(s7, "ValueChanged", valueChanged);
            b.AddAttribute(s8, "ValueExpression", valueExpression);
            b.CloseComponent();
        }

        /// <summary>
        /// Adds a numeric spin editor whose type T is inferred from value, so an int field gives
        /// DxSpinEdit&lt;int&gt; and a decimal? field gives DxSpinEdit&lt;decimal?&gt;.
        /// allowMouseWheel and bindValueMode are passed straight through. The four numbered entry
        /// points below share this body.
        /// </summary>
        private static void SpinEdit<T>(RenderTreeBuilder b, int seq, int s0, bool allowMouseWheel, int s1, BindValueMode bindValueMode, int s2, string cssClass, int s3, T value, int s4, EventCallback<T> valueChanged, int s5, Expression<Func<T>> valueExpression)
        {
            b.OpenComponent<DxSpinEdit<T>>(seq);
            b.AddAttribute(s0, "AllowMouseWheel", allowMouseWheel);
            b.AddAttribute(s1, "BindValueMode", bindValueMode);
            b.AddAttribute(s2, "CssClass", cssClass);
            b.AddAttribute(s3, "Value", value);
            b.AddAttribute(s4, "ValueChanged", valueChanged);
            b.AddAttribute(s5, "ValueExpression", valueExpression);
            b.CloseComponent();
        }

        public static void CreateDxSpinEdit_5<T>(RenderTreeBuilder b, int seq, int s0, bool allowMouseWheel, int s1, BindValueMode bindValueMode, int s2, string cssClass, int s3, T value, int s4, EventCallback<T> valueChanged, int s5, Expression<Func<T>> valueExpression) => SpinEdit(b, seq, s0, allowMouseWheel, s1, bindValueMode, s2, cssClass, s3, value, s4, valueChanged, s5, valueExpression);
        public static void CreateDxSpinEdit_6<T>(RenderTreeBuilder b, int seq, int s0, bool allowMouseWheel, int s1, BindValueMode bindValueMode, int s2, string cssClass, int s3, T value, int s4, EventCallback<T> valueChanged, int s5, Expression<Func<T>> valueExpression) => SpinEdit(b, seq, s0, allowMouseWheel, s1, bindValueMode, s2, cssClass, s3, value, s4, valueChanged, s5, valueExpression);
        public static void CreateDxSpinEdit_7<T>(RenderTreeBuilder b, int seq, int s0, bool allowMouseWheel, int s1, BindValueMode bindValueMode, int s2, string cssClass, int s3, T value, int s4, EventCallback<T> valueChanged, int s5, Expression<Func<T>> valueExpression) => SpinEdit(b, seq, s0, allowMouseWheel, s1, bindValueMode, s2, cssClass, s3, value, s4, valueChanged, s5, valueExpression);
        public static void CreateDxSpinEdit_8<T>(RenderTreeBuilder b, int seq, int s0, bool allowMouseWheel, int s1, BindValueMode bindValueMode, int s2, string cssClass, int s3, T value, int s4, EventCallback<T> valueChanged, int s5, Expression<Func<T>> valueExpression) => SpinEdit(b, seq, s0, allowMouseWheel, s1, bindValueMode, s2, cssClass, s3, value, s4, valueChanged, s5, valueExpression);

        /// <summary>
        /// Like CreateDxComboBox_2 with clear-button mode and an Enabled flag added. Here
        /// ValueChanged and ValueExpression come before Value, both in the parameter list and in
        /// the sequence numbers, so callers must pair s5, s6 and s7 in this order rather than in
        /// the other combo box's order.
        /// </summary>
        private static void TemplateComboBox<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, DataGridFilteringMode filteringMode, int s3, ListRenderMode listRenderMode, int s4, DataEditorClearButtonDisplayMode clearButtonDisplayMode, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression, int s7, TValue value, int s8, bool enabled)
        {
            b.OpenComponent<DxComboBox<TData, TValue>>(seq);
            b.AddAttribute(s0, "Data", data);
            b.AddAttribute(s1, "TextFieldName", textFieldName);
            b.AddAttribute(s2, "FilteringMode", filteringMode);
            b.AddAttribute(s3, "ListRenderMode", listRenderMode);
            b.AddAttribute(s4, "ClearButtonDisplayMode", clearButtonDisplayMode);
            b.AddAttribute(s5, "ValueChanged", valueChanged);
            b.AddAttribute(s6, "ValueExpression", valueExpression);
            b.AddAttribute(s7, "Value", value);
            // enabled is a plain bool, so it is always set explicitly, false included, rather than
            // left to the component's own default.
            b.AddAttribute(s8, "Enabled", enabled);
            b.CloseComponent();
        }

        public static void CreateDxComboBox_12<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, DataGridFilteringMode filteringMode, int s3, ListRenderMode listRenderMode, int s4, DataEditorClearButtonDisplayMode clearButtonDisplayMode, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression, int s7, TValue value, int s8, bool enabled) => TemplateComboBox(b, seq, s0, data, s1, textFieldName, s2, filteringMode, s3, listRenderMode, s4, clearButtonDisplayMode, s5, valueChanged, s6, valueExpression, s7, value, s8, enabled);
        public static void CreateDxComboBox_13<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, DataGridFilteringMode filteringMode, int s3, ListRenderMode listRenderMode, int s4, DataEditorClearButtonDisplayMode clearButtonDisplayMode, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression, int s7, TValue value, int s8, bool enabled) => TemplateComboBox(b, seq, s0, data, s1, textFieldName, s2, filteringMode, s3, listRenderMode, s4, clearButtonDisplayMode, s5, valueChanged, s6, valueExpression, s7, value, s8, enabled);
        public static void CreateDxComboBox_14<TData, TValue>(RenderTreeBuilder b, int seq, int s0, IEnumerable<TData> data, int s1, string textFieldName, int s2, DataGridFilteringMode filteringMode, int s3, ListRenderMode listRenderMode, int s4, DataEditorClearButtonDisplayMode clearButtonDisplayMode, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression, int s7, TValue value, int s8, bool enabled) => TemplateComboBox(b, seq, s0, data, s1, textFieldName, s2, filteringMode, s3, listRenderMode, s4, clearButtonDisplayMode, s5, valueChanged, s6, valueExpression, s7, value, s8, enabled);

        /// <summary>
        /// Unnamed cascades: a descendant receives the value through a cascading parameter whose
        /// type can accept T.
        /// </summary>
        public static void CreateCascadingValue_19<T>(RenderTreeBuilder b, int seq, int s0, T value, int s1, RenderFragment childContent) => Cascade(b, seq, s0, value, s1, childContent);
        public static void CreateCascadingValue_20<T>(RenderTreeBuilder b, int seq, int s0, T value, int s1, RenderFragment childContent) => Cascade(b, seq, s0, value, s1, childContent);

        /// <summary>
        /// Makes value available to every descendant in childContent. T is inferred from the
        /// argument's static type, so a value declared as a base type cascades under that base
        /// type. A receiving parameter of the base type then matches it, but one typed as a derived
        /// class does not.
        /// </summary>
        private static void Cascade<T>(RenderTreeBuilder b, int seq, int s0, T value, int s1, RenderFragment childContent)
        {
            b.OpenComponent<CascadingValue<T>>(seq);
            b.AddAttribute(s0, "Value", value);
            b.AddAttribute(s1, "ChildContent", childContent);
            b.CloseComponent();
        }

        /// <summary>
        /// Named cascades, matched by name as well as by type.
        /// </summary>
        public static void CreateCascadingValue_21<T>(RenderTreeBuilder b, int seq, int s0, string name, int s1, T value, int s2, RenderFragment childContent) => NamedCascade(b, seq, s0, name, s1, value, s2, childContent);
        public static void CreateCascadingValue_22<T>(RenderTreeBuilder b, int seq, int s0, string name, int s1, T value, int s2, RenderFragment childContent) => NamedCascade(b, seq, s0, name, s1, value, s2, childContent);

        /// <summary>
        /// Adds Name before Value so descendants match this cascade by that string. With two
        /// cascades of the same T, for example two string values, the name is what tells them
        /// apart. A receiver asking for a different name gets nothing from this one.
        /// </summary>
        private static void NamedCascade<T>(RenderTreeBuilder b, int seq, int s0, string name, int s1, T value, int s2, RenderFragment childContent)
        {
            b.OpenComponent<CascadingValue<T>>(seq);
            b.AddAttribute(s0, "Name", name);
            b.AddAttribute(s1, "Value", value);
            b.AddAttribute(s2, "ChildContent", childContent);
            b.CloseComponent();
        }
    }
}
