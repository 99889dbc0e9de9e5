/*
 * Represents one node of a coupon detail tree. Id and ParentId link the nodes, and Children holds
 * the nested nodes. The store alias, price point and activation dates are the node's data. When
 * serialized with System.Text.Json, Id, ParentId and DisplayValue use the names id, parentId and
 * displayValue; the other properties keep the serializer's default names.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace App_ConsoleDx.Models.Misc
{
    public class CouponDetailTreeItem
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("parentId")]
        public string ParentId { get; set; }

        public string StoreAlias { get; set; }

        public string PricePointName { get; set; }

        public string StoreAliasPricePointCode { get; set; }

        [JsonPropertyName("displayValue")]
        public string DisplayValue { get; set; }

        public DateTime? ActivationStartDate { get; set; }

        public DateTime? ActivationEndDate { get; set; }

        public List<CouponDetailTreeItem> Children { get; set; }
    }
}
