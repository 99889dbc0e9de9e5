/*
 * Store and brand feature models, with enums for store status, feature provider and payment scope.
 */
using Lib_Common.Shared.Dto;

namespace Lib_Common.Shared.Model;

public enum StoreStatus
{
    Inactive,
    Active
}

public enum FeatureProviderType
{
    Internal,
    External
}

public enum FeaturePaymentType
{
    Store,
    Brand
}

public class StoreFeature
{
    public FeatureDTO Feature { get; set; }
    public decimal MonthlyCost { get; set; }
    public bool Purchased { get; set; }
    public bool ForceChainWide { get; set; }
}

/// <summary>
/// NewGroup and CorporateGroup are explicitly negative while FirstOne takes the default 0.
/// </summary>
public enum StoreCreateAction
{
    FirstOne,
    NewGroup = -2,
    CorporateGroup = -1
}

public class CopyFromOption
{
    public string Key { get; set; }
    public string Value { get; set; }
}

/// <summary>
/// Refers to its feature by id only, whereas StoreFeature embeds the full FeatureDTO and a
/// Purchased flag.
/// </summary>
public class BrandFeature
{
    public int FeatureId { get; set; }
    public decimal MonthlyCost { get; set; }
    public bool Active { get; set; }
    public bool ForceChainWide { get; set; }
    public FeaturePaymentType FeaturePaymentType { get; set; }
}

public class SharingSettings
{
}

public class BrandSharingGroups
{
}
