/*
 * Feature record with id, name, brand-level flag, monthly cost, GL code and provider type. Its
 * permission list starts empty rather than null.
 */
namespace App_ConsoleDx.Models;

using System.Collections.Generic;
using Lib_Common.Shared.Model;

public class Feature
{
    public int FeatureId { get; set; }
    public string Name { get; set; }
    public bool BrandLevel { get; set; }
    public decimal MonthlyCost { get; set; }
    public string GLCode { get; set; }
    public List<FeaturePermission> FeaturePermissions { get; set; } = new List<FeaturePermission>();
    public FeatureProviderType ProviderType { get; set; }
}
