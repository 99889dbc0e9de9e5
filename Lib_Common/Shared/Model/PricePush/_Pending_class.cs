namespace Lib_Common.Shared.Model.PricePush;

public class PriceGroup { }
