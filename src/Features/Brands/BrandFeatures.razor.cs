/*
 * Renders an editable table of brand features as hand-built HTML that uses the DevExpress grid's
 * element names and classes, with DevExpress editors placed in the cells. Each item in
 * BrandFeaturesList becomes one row with six cells: the localized provider type, the feature name,
 * a monthly cost editor, Active and ForceChainWide checkboxes, and a payment-status combo box
 * whose options come from FeaturePaymentTypes. Every editor writes straight back into its list
 * item through a changed callback. The parent that owns the list therefore sees edits without any
 * event from this component. Nothing renders when the list is null.
 */
using System.Linq.Expressions;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Shared.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Features.Brands
{
    [Authorize]
    public class BrandFeatures : ComponentBase
    {
        [Inject]
        private IStringLocalizer<Resource> localizer { get; set; }

        /// <summary>
        /// The editors change items in place. A null list renders nothing; an empty list renders
        /// the header with an empty body.
        /// </summary>
        [Parameter]
        public List<BrandFeatureEditModel> BrandFeaturesList { get; set; } = new();

        /// <summary>
        /// Options for each row's combo box. The whole key/value pair is the combo's value type, so
        /// FeaturePaymentStatus holds a pair rather than just the enum.
        /// </summary>
        [Parameter]
        public Dictionary<FeaturePaymentType, string> FeaturePaymentTypes { get; set; } = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (BrandFeaturesList == null)
            {
                return;
            }

            // Opens the grid, scroll viewer, content div, table and tbody in nesting order. Each
            // is closed in reverse further down.
            builder.OpenElement(0, "dxbl-grid");
            builder.AddAttribute(1, "class", "dxbl-grid grd chi-500");
            builder.AddMarkupContent(2, "<dxbl-ui-handlers-bridge class=\"dxbl-display-none\"></dxbl-ui-handlers-bridge>\r\n        ");
            // Column widths are hard-coded here and again in the colgroup below. Adding or
            // removing a column means updating both, plus the header row and the cells in the
            // loop.
            builder.AddMarkupContent(3, "<dxbl-grid-columns-info class=\"d-none\" data=\"[{&quot;UID&quot;:0,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;20%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false},{&quot;UID&quot;:1,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;35%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false},{&quot;UID&quot;:2,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;15%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false},{&quot;UID&quot;:3,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;10%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false},{&quot;UID&quot;:4,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;10%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false},{&quot;UID&quot;:5,&quot;AllowGroup&quot;:true,&quot;Width&quot;:&quot;15%&quot;,&quot;MinWidth&quot;:50,&quot;IsIndent&quot;:false,&quot;IsEmpty&quot;:false,&quot;IsDetail&quot;:false}]\" data-qa-dxbl-loaded>&nbsp;</dxbl-grid-columns-info>\r\n        \r\n\t\t\r\n        ");
            builder.OpenElement(4, "dxbl-scroll-viewer");
            builder.AddAttribute(5, "class", "dxbl-scroll-viewer");
            builder.AddAttribute(6, "header-selector", "thead");
            builder.AddAttribute(7, "footer-selector", "tfoot");
            builder.AddAttribute(8, "right-selector", "td.dxbs-grid-empty-cell");
            builder.AddAttribute(9, "data-qa-dxbl-loaded");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "dxbl-scroll-viewer-content");
            builder.OpenElement(12, "table");
            builder.AddAttribute(13, "class", "dxbl-grid-table dxbl-grid-table-no-scroll");
            builder.AddMarkupContent(14, "<colgroup><col style=\"width: 20%;\">\r\n                        <col style=\"width: 35%;\">\r\n                        <col style=\"width: 10%;\">\r\n                        <col style=\"width: 10%;\">\r\n                        <col style=\"width: 10%;\">\r\n                        <col style=\"width: 15%;\"></colgroup>\r\n\r\n                    ");
            // Header texts are literal strings. Only the provider type cell goes through the
            // localizer.
            builder.AddMarkupContent(15, "<thead><tr class=\"dxbl-grid-header-row\"><th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content\"><span tabindex=\"0\">Provider Type</span></dxbl-grid-header-content></th>\r\n\r\n                            <th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content\"><span tabindex=\"0\">Feature Name</span></dxbl-grid-header-content></th>\r\n\r\n                            <th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content\"><span tabindex=\"0\">Price</span></dxbl-grid-header-content></th>\r\n\r\n                            <th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content justify-content-center\"><span tabindex=\"0\">Active</span></dxbl-grid-header-content></th>\r\n\r\n                            <th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content text-center\"><span tabindex=\"0\">Force Chain Wide</span></dxbl-grid-header-content></th>\r\n\r\n                            <th class=\"dxbl-grid-header dxbl-grid-action\" scope=\"col\"><dxbl-grid-header-content class=\"dxbl-grid-header-content text-center\"><span tabindex=\"0\">Store or Brand Pays</span></dxbl-grid-header-content></th></tr></thead>\r\n                    ");
            builder.OpenElement(16, "tbody");
            // No key is set on the rows, so the renderer matches rows by position when the list
            // changes. Each iteration reuses sequence numbers 17 to 66.
            foreach (var bFeature in BrandFeaturesList)
            {
                builder.OpenElement(17, "tr");

                builder.OpenElement(18, "td");
                // The enum member name is used as the resource key. Casting the LocalizedString to
                // string yields its Value; a missing resource gives back the key itself.
                builder.AddContent(19, (string)localizer[Enum.GetName<FeatureProviderType>(bFeature.Feature.ProviderType)]);
                builder.CloseElement();
                builder.AddMarkupContent(20, "\r\n                                ");

                builder.OpenElement(21, "td");
                builder.AddContent(22, bFeature.Feature.Name);
                builder.CloseElement();
                builder.AddMarkupContent(23, "\r\n                                ");

                builder.OpenElement(24, "td");
                // BindValueMode.OnInput writes MonthlyCost on each keystroke rather than on
                // leaving the field. The n2 format shows two decimals, so 12.5 displays as 12.50.
                builder.OpenComponent<DxSpinEdit<decimal>>(25);
                builder.AddAttribute(26, "CssClass", "spin-right");
                builder.AddAttribute(27, "DisplayFormat", "n2");
                builder.AddAttribute(28, "Mask", "n2");
                builder.AddAttribute(29, "ShowSpinButtons", false);
                builder.AddAttribute(30, "BindValueMode", BindValueMode.OnInput);
                builder.AddAttribute(31, "Value", bFeature.MonthlyCost);
                // C# gives each foreach iteration its own bFeature, so each row's callback updates
                // only its own item.
                builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => { bFeature.MonthlyCost = value; }));
                // Together with Value and ValueChanged, this expression is the manual form of
                // two-way binding. It lets the editor identify the bound field for validation.
                builder.AddAttribute(33, "ValueExpression", (Expression<Func<decimal>>)(() => bFeature.MonthlyCost));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(34, "\r\n                                ");

                builder.OpenElement(35, "td");
                builder.AddAttribute(36, "class", "dxbl-align-center");
                builder.OpenComponent<DxCheckBox<bool>>(37);
                builder.AddAttribute(38, "Alignment", CheckBoxContentAlignment.Center);
                builder.AddAttribute(39, "CssClass", "chkbox-label-p0");
                builder.AddAttribute(40, "Checked", bFeature.Active);
                builder.AddAttribute(41, "CheckedChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { bFeature.Active = value; }));
                builder.AddAttribute(42, "CheckedExpression", (Expression<Func<bool>>)(() => bFeature.Active));
                // The child content is a single hair space (U+200A), so the checkbox gets label
                // content with no visible text.
                builder.AddAttribute(43, "ChildContent", (RenderFragment)(content => content.AddContent(44, "\u200A")));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(45, "\r\n                                ");

                builder.OpenElement(46, "td");
                builder.AddAttribute(47, "class", "dxbl-align-center");
                builder.OpenComponent<DxCheckBox<bool>>(48);
                builder.AddAttribute(49, "Alignment", CheckBoxContentAlignment.Center);
                builder.AddAttribute(50, "CssClass", "chkbox-label-p0");
                // Same wiring as the Active checkbox, bound to ForceChainWide instead.
                builder.AddAttribute(51, "Checked", bFeature.ForceChainWide);
                builder.AddAttribute(52, "CheckedChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { bFeature.ForceChainWide = value; }));
                builder.AddAttribute(53, "CheckedExpression", (Expression<Func<bool>>)(() => bFeature.ForceChainWide));
                builder.AddAttribute(54, "ChildContent", (RenderFragment)(content => content.AddContent(55, "\u200A")));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(56, "\r\n                                ");

                builder.OpenElement(57, "td");
                builder.AddAttribute(58, "class", "text-center");
                // TextFieldName "Value" shows the dictionary's string text, while the selected
                // value stays the full pair.
                builder.OpenComponent<DxComboBox<KeyValuePair<FeaturePaymentType, string>, KeyValuePair<FeaturePaymentType, string>>>(59);
                builder.AddAttribute(60, "Data", FeaturePaymentTypes);
                builder.AddAttribute(61, "TextFieldName", "Value");
                // Contains filtering matches typed text anywhere in the option text. Entire render
                // mode renders every option at once instead of virtualizing the list.
                builder.AddAttribute(62, "FilteringMode", DataGridFilteringMode.Contains);
                builder.AddAttribute(63, "ListRenderMode", ListRenderMode.Entire);
                builder.AddAttribute(64, "Value", bFeature.FeaturePaymentStatus);
                // Stores the whole selected pair, key and text, in the row's FeaturePaymentStatus.
                builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<KeyValuePair<FeaturePaymentType, string>>(this, (KeyValuePair<FeaturePaymentType, string> value) => { bFeature.FeaturePaymentStatus = value; }));
                builder.AddAttribute(66, "ValueExpression", (Expression<Func<KeyValuePair<FeaturePaymentType, string>>>)(() => bFeature.FeaturePaymentStatus));
                builder.CloseComponent();
                builder.CloseElement();

                // Closes the row opened at the start of the iteration.
                builder.CloseElement();
            }
            // Closes tbody, table and the content div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // The two scroll bars are added after the content, still inside the scroll viewer.
            builder.AddMarkupContent(67, "\r\n\r\n            ");
            builder.AddMarkupContent(68, "<dxbl-scroll-bar class=\"dxbl-scroll-viewer-vert-scroll-bar\" data-qa-dxbl-loaded><dxbl-thumb class=\"dxbl-scroll-viewer-scroll-thumb\" data-qa-dxbl-loaded></dxbl-thumb></dxbl-scroll-bar>\r\n\r\n            ");
            builder.AddMarkupContent(69, "<dxbl-scroll-bar class=\"dxbl-scroll-viewer-hor-scroll-bar\" data-qa-dxbl-loaded><dxbl-thumb class=\"dxbl-scroll-viewer-scroll-thumb\" data-qa-dxbl-loaded></dxbl-thumb></dxbl-scroll-bar>");
            // Closes the scroll viewer and then the outer grid element.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
