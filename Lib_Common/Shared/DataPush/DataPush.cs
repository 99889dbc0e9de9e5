/*
 * Models pushes of coupon or price data and the actions a user may take on them. PushTypeResolver
 * maps a PushType to its metadata class, CouponPushMeta or PricePushMeta, whose Object holds the
 * payload (CouponPushInfo or PricePushInfo). Each metadata class keeps a static list of
 * PushStatusAction objects. Callers register a handler per action id with SetActionHandler,
 * GetAvailableActions picks the actions allowed for a push's status, and ExecuteActionHandler runs
 * the registered handler.
 */
using System.ComponentModel;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Extensions;

namespace Lib_Common.Shared.DataPush;

public enum PushType
{
    Coupon = 1,
    PricePush = 2
}

public enum PushStatus
{
    [Description("Scheduled")]
    Scheduled,
    [Description("Pending")]
    Pending,
    [Description("Completed")]
    Completed,
    [Description("Failed")]
    Failed,
    [Description("Aborted")]
    Aborted,
    [Description("Undone")]
    Undone
}

public enum PushAction
{
    /// <summary>
    /// Each Description string becomes PushStatusAction.ActionId through GetDescription, so
    /// GetActionById and SetActionHandler must be given that string; editing a Description changes
    /// the id callers use.
    /// </summary>
    [Description("Push")]
    Push,
    [Description("Schedule")]
    Schedule,
    [Description("Approve")]
    Approve,
    [Description("Update")]
    Update,
    [Description("Undo")]
    Undo,
    [Description("Abort")]
    Abort,
    [Description("Delete")]
    Delete
}

/// <summary>
/// Only the first six members have values of their own. The rest are aliases: Add and DefaultValue
/// both equal YesDefault (0), and NoChange equals No (2). Comparing values therefore cannot tell an
/// alias from its base, and ToString may print either name.
/// </summary>
public enum BoolAttribAction
{
    YesDefault = 0,
    YesSet = 1,
    No = 2,
    DeactivateOptions = 3,
    None = 4,
    ToActivate = 5,
    Activate = YesDefault,
    Add = YesDefault,
    Active = YesDefault,
    Inactive = YesDefault,
    IsApplied = YesDefault,
    DefaultValue = YesDefault,
    ToDeactivate = DeactivateOptions,
    NoChange = No,
    DoNotModify = None
}

public enum CouponCodeActivateAction
{
    None,
    Push,
    Activate,
    Deactivate
}

public enum PriceGroupTypeEnum
{
    [Description("PricePush_DefaultMenu")]
    DefaultMenu,
    [Description("PricePush_ThirdParty")]
    ThirdParty
}

public delegate Task<object?> OnPushActionExecute(PushStatusAction action);

public class PushStatusAction
{
    public PushStatusAction(PushAction action)
    {
        Action = action;
    }

    public string ActionId => Action.GetDescription();
    public PushAction Action { get; }
    public object? Context { get; private set; }
    public OnPushActionExecute? Handler { get; set; }

    public void SetContext(object context) => Context = context;

    /// <summary>
    /// Returns the handler's Task&lt;object?&gt; typed as object. With no handler, it returns a
    /// completed task whose result is null, so callers cast to Task&lt;object?&gt; before awaiting.
    /// </summary>
    public object ExecuteActionHandler() => Handler is null ? Task.FromResult<object?>(null) : Handler(this);
}

public abstract class PushMetadataAbstract<TInfo>
{
    /// <summary>
    /// Static fields of a generic class exist once per closed type, so CouponPushMeta and
    /// PricePushMeta each get their own four action instances and their own handlers.
    /// </summary>
    private static readonly List<PushStatusAction> _actions =
        new[] { PushAction.Update, PushAction.Undo, PushAction.Abort, PushAction.Delete }.Select(x => new PushStatusAction(x)).ToList();

    public TInfo Object { get; set; }

    /// <summary>
    /// An id that matches none of the four listed actions, such as the id of Push, Schedule or
    /// Approve, is ignored without error. A later call with the same id replaces the earlier
    /// handler.
    /// </summary>
    public static void SetActionHandler(string actionId, OnPushActionExecute? handler)
    {
        var action = GetActionById(actionId);
        if (action != null)
            action.Handler = handler;
    }

    public static PushStatusAction? GetActionById(string actionId) => _actions.FirstOrDefault(x => x.ActionId == actionId);

    /// <summary>
    /// Scheduled or Pending allows Update, Abort and Delete, and Completed allows only Undo.
    /// Failed, Aborted and Undone allow only Delete. The results are the shared static instances
    /// themselves.
    /// </summary>
    public static IEnumerable<PushStatusAction> GetAvailableActions(PushDTO push) => push.Status switch
    {
        PushStatus.Scheduled or PushStatus.Pending => _actions.Where(x => x.Action is PushAction.Update or PushAction.Abort or PushAction.Delete),
        PushStatus.Completed => _actions.Where(x => x.Action == PushAction.Undo),
        _ => _actions.Where(x => x.Action == PushAction.Delete)
    };
}

public static class PushTypeResolver
{
    /// <summary>
    /// Returns null for any value with no mapping, for example a PushType cast from 0.
    /// </summary>
    public static Type? GetPushType(PushType pushType) => pushType switch
    {
        PushType.Coupon => typeof(CouponPushMeta),
        PushType.PricePush => typeof(PricePushMeta),
        _ => null
    };
}

public class PushActionPost<TMeta, TInfo>
{
    public PushAction Action { get; set; }
    public PushTypedDTO<TMeta, TInfo> Push { get; set; }
}

public class CouponPushMeta : PushMetadataAbstract<CouponPushInfo>
{
}

public class PricePushMeta : PushMetadataAbstract<PricePushInfo>
{
}

public class CouponPushInfo
{
    public CouponDTO Coupon { get; set; }
    public int CouponId { get; set; }
    public BoolAttribAction ActivationStatus { get; set; }
    public BoolAttribAction BackOfficeVisibility { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public bool IsHidden { get; set; }
    public bool IsHiddenOnline { get; set; }
    public bool IsAppOnly { get; set; }
    public bool IsOnlineProfileRequired { get; set; }
    public bool IsOfferedInStore { get; set; }
    public bool IsOfferedOnline { get; set; }
    public bool IsBoxTopper { get; set; }
    public short BoxTopperValidDays { get; set; }
    public bool IsTimeSensitive { get; set; }
    public bool IsRequired { get; set; }
    public bool IsDoNotOverwrite { get; set; }
    public bool IsAutoApply { get; set; }
    public List<CouponSchedule> CouponSchedules { get; set; } = new();
    public List<CouponPushOtSt> CouponPushOtsts { get; set; } = new();
    public List<CouponInfoCodeChannel> CouponInfoCodeChannels { get; set; } = new();
}

public class CouponSchedule
{
    public bool IsActive { get; set; }
    public byte WeekDayNo { get; set; }
    public short StartDayMinute { get; set; }
    public short EndDayMinute { get; set; }
}

public class CouponPushOtSt
{
    public byte OrderTypeId { get; set; }
    public byte OrderTypeSubId { get; set; }
}

public class CouponInfoCodeChannel
{
    public int? ChannelId { get; set; }
    public CouponCodeActivateAction Action { get; set; }
    public int CouponCodeId { get; set; }
    public decimal? Cost { get; set; }
    public int? Quantity { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}

public class PricePushInfo
{
    public int[] Items { get; set; } = Array.Empty<int>();
    public string StoreKey { get; set; }
    public int PriceGroupId { get; set; }
    public PriceGroupDTO PriceGroup { get; set; }
    public PriceGroupTypeEnum PriceGroupType { get; set; }
}
