/*
 * Renders the "Select Codes" button for the coupon push form, defines the `PushCoupon` edit model
 * whose attributes drive form validation, and turns a channel's changed coupon codes into push
 * records. The button shows only for certain activation statuses of the current `_pushCoupon`, and
 * the projection falls back to the component's POS start and end dates when a code has none.
 */
namespace App_ConsoleDx.Features.MenuManagement.Coupons
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using App_ConsoleDx.Components;
    using App_ConsoleDx.Components.Abstract;
    using App_ConsoleDx.Features.StoreHierarchy;
    using App_ConsoleDx.Models;
    using App_ConsoleDx.Shared;
    using App_ConsoleDx.Shared.ResourceFiles;
    using DevExpress.Blazor;
    using Lib_Common.Shared.DataPush;
    using Lib_Common.Shared.Dto;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Newtonsoft.Json;
    using static App_ConsoleDx.Shared.ValidatorHelper;

    public partial class CouponManagement
    {
        /// <summary>
        /// The context argument is ignored; the fragment reads `_pushCoupon` each time it renders,
        /// so visibility follows the current state.
        /// </summary>
        private RenderFragment SelectCodesItemTemplate(object context)
        {
            return new RenderFragment(BuildSelectCodesItem);
        }

        private void BuildSelectCodesItem(RenderTreeBuilder builder)
        {
            // If `Data` or `Object` is null the status is null, neither comparison matches, and
            // the button is hidden.
            var activationStatus = _pushCoupon.Data?.Object?.ActivationStatus;
            var selectCodesVisible = activationStatus == BoolAttribAction.ToDeactivate
                || activationStatus == BoolAttribAction.IsApplied;

            // Sequence numbers are fixed constants so the renderer's diffing can match elements
            // across renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col text-center");
            builder.AddMarkupContent(2, "<label class=\"dxbl-fl-cpt dxbl-text\" style=\"font-size: 1.15rem;\">\r\n    Coupon Codes to Activate\r\n</label>\r\n");
            builder.OpenComponent<DxButton>(3);
            builder.AddAttribute(4, "Text", "Select Codes");
            builder.AddAttribute(5, "RenderStyle", ButtonRenderStyle.Primary);
            // Passing `this` as the receiver lets the component re-render after
            // `OpenSetCouponCode` runs.
            builder.AddAttribute(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OpenSetCouponCode(); }));
            builder.AddAttribute(7, "Id", "select-code-btn");
            builder.AddAttribute(8, "Visible", selectCodesVisible);
            builder.CloseComponent();
            builder.CloseElement();
        }

        public partial class PushCoupon : CouponPushFE, IEditModel
        {
            /// <summary>
            /// Keeps the host component out of JSON serialization of the push model.
            /// </summary>
            [JsonIgnore]
            public LocalizedComponent Component { get; }

            public LocalizedComponent GetHostComponent()
            {
                return Component;
            }

            /// <summary>
            /// Returns true for every member, so no property is exempt from validation.
            /// </summary>
            public bool IsValidationNeeded(string memberName)
            {
                return true;
            }

            /// <summary>
            /// The owning `CouponManagement` becomes the host component returned by
            /// `GetHostComponent`.
            /// </summary>
            public PushCoupon(CouponManagement component)
            {
                Component = component;
            }

            /// <summary>
            /// An empty store list fails validation with the localized hierarchy-coupon message.
            /// </summary>
            [EnsureMinimumElements(1, ErrorMessageResourceName = nameof(Resource.ValidatorMsg_SelectStoreFromHierarchyCoupon)
            , ErrorMessageResourceType = typeof(Resource))]
            public List<TreeDataItem> SelectedStores { get; set; } = new();


            [TimeSensitiveOptionRequiredValidation]
            public Dictionary<DayOfWeekObj, TimeSpanObj> TimeSensitiveOptions { get; set; } = new();

            [CheckBoxRequiredValidation]
            public List<OrderTypeListObj> OrderTypes { get; set; } = new();

            [Required(ErrorMessageResourceName = nameof(Resource.ValidatorMsg_SelectStoreHierarchy)
            , ErrorMessageResourceType = typeof(Resource))]
            public StoreHierarchyDTO SelectedHier { get; set; }

            [Required(ErrorMessageResourceName = nameof(Resource.ValidatorMsg_RequireCoupon)
            , ErrorMessageResourceType = typeof(Resource))]
            public Coupon SelectedCoupon { get; set; }

            [DoNotModifyValidation]
            public bool IsScheduled { get; set; }

            [StartDateValidation]
            public DateTime? ActivateStartDate { get; set; }
        }

        /// <summary>
        /// Codes with `NoChange` are skipped. Only `ToActivate` maps to `Activate`; every other
        /// remaining status maps to `Deactivate`. For example, a code with status `IsApplied` and
        /// no `StartDate` yields a `Deactivate` record dated from `_posStartDate`. Each record
        /// carries the channel's `ChannelId`.
        /// </summary>
        private IEnumerable<CouponInfoCodeChannel> PopulateCouponCodesChannelPush(CouponChannel x)
            => x.CouponCodes.Where(z => z.CodeStatus != BoolAttribAction.NoChange).Select(z => new CouponInfoCodeChannel
            {
                ChannelId = x.ChannelId,
                Action = z.CodeStatus is BoolAttribAction.ToActivate
                    ? CouponCodeActivateAction.Activate : CouponCodeActivateAction.Deactivate,
                CouponCodeId = z.CouponCodeId,
                Cost = z.Cost,
                EndDate = z.EndDate ?? _posEndDate,
                StartDate = z.StartDate ?? _posStartDate,
                Quantity = z.Quantity,
            });
    }
}
