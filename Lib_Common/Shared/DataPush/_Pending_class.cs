namespace Lib_Common.Shared.DataPush;

public class CouponPushInfo { }
public class CouponPushMeta { }
public class CouponSchedule { }
public class CouponPushOtSt { }
public class CouponInfoCodeChannel { }
public class PricePushInfo { }
public class PricePushMeta { }
public class PushStatusAction { }

public class PushActionPost<TMeta, TInfo> { }
public class PushMetadataAbstract<TInfo> { }
