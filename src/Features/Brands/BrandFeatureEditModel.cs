using App_ConsoleDx.Models;
using Lib_Common.Shared.Model;

namespace App_ConsoleDx.Features.Brands;

/// <summary>
/// One row of BrandFeatures: a feature with the brand's price and settings for it.
/// </summary>
public class BrandFeatureEditModel
{
    public Feature Feature { get; set; }
    public decimal MonthlyCost { get; set; }
    public bool Active { get; set; }
    public bool ForceChainWide { get; set; }
    public KeyValuePair<FeaturePaymentType, string> FeaturePaymentStatus { get; set; }
}
