namespace Lib_Common.Shared.DataPush;

public enum BoolAttribAction { }
public enum CouponCodeActivateAction { }
public enum PriceGroupTypeEnum { }
public enum PushAction { }
public enum PushType { }
