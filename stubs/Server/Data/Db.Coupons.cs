// Stand-in for the brand's back end: coupons, their codes and channels, order types, and the coupon pushes posted, in memory.
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Coupon;
using Lib_Common.Shared.Model.Localization;

namespace ConsoleServer;

public partial class Db
{
    static List<LocalizedText> Text(string en) => new() { new() { LanguageCode = "en-US", Text = en } };

    static CouponDTO NewCoupon(int id, int group, string name, decimal discount) => new()
    {
        CouponId = id, PricePointGroupId = group, Names = Text(name), Discount = discount, IsOfferedInStore = true,
        Descriptions = new List<LocalizedDescription> { new() { CultureCode = "en-US", Name = name } },
        StartDate = DateTime.Today.AddMonths(-1), EndDate = DateTime.Today.AddYears(1)
    };

    public readonly List<CouponDTO> Coupons = new()
    {
        NewCoupon(101, 101, "Free Drink", 1.99m), NewCoupon(102, 101, "Free Large Drink", 2.49m),
        NewCoupon(103, 103, "10% Off", 0.10m), NewCoupon(104, 104, "Two for One", 5m)
    };

    /// <summary>Codes by coupon; coupon 104 has none.</summary>
    public readonly List<CouponCode> CouponCodes = new()
    {
        new() { CouponId = 101, CouponCodeId = 1, Code = "DRINK1" }, new() { CouponId = 101, CouponCodeId = 2, Code = "DRINK2" },
        new() { CouponId = 102, CouponCodeId = 3, Code = "LDRINK" },
        new() { CouponId = 103, CouponCodeId = 4, Code = "TEN1" }, new() { CouponId = 103, CouponCodeId = 5, Code = "TEN2" }
    };

    public readonly List<ChannelDTO> Channels = new()
    {
        new() { ChannelId = 1, ChannelName = "Online", PromoCodePrefix = "WEB" },
        new() { ChannelId = 2, ChannelName = "App", PromoCodePrefix = "APP" }
    };

    public readonly List<OrderTypeDTO> OrderTypes = new() { new() { OrderTypeId = 1, Names = Text("Delivery") }, new() { OrderTypeId = 2, Names = Text("Carryout") } };
    public readonly List<OrderSubTypeDTO> OrderSubTypes = new() { new() { OrderTypeSubId = 1, Names = Text("Phone") }, new() { OrderTypeSubId = 2, Names = Text("Online") } };

    public readonly List<PushTypedDTO<CouponPushMeta, CouponPushInfo>> CouponPushes = new();
    int _nextPushId = 1;

    /// <summary>A scheduled push whose date has passed counts as executed.</summary>
    public static void Run<TMeta, TInfo>(PushTypedDTO<TMeta, TInfo> p)
    {
        if (p.Status == PushStatus.Scheduled && p.ScheduledDate <= DateTime.Now)
        {
            p.Status = PushStatus.Completed;
            p.ExecutedDate = p.ScheduledDate;
        }
    }

    /// <summary>Applies an action posted for a push (price or coupon) to the stored list: the stored push, or null when deleted or unknown.</summary>
    public PushTypedDTO<TMeta, TInfo>? Execute<TMeta, TInfo>(List<PushTypedDTO<TMeta, TInfo>> pushes, PushActionPost<TMeta, TInfo> post, string userId)
    {
        lock (Lock)
        {
            var push = post.Push;
            var i = pushes.FindIndex(p => p.PushId == push.PushId);
            if (post.Action is PushAction.Push or PushAction.Approve or PushAction.Schedule)
            {
                push.PushId = _nextPushId++;
                push.CreatedBy = userId;
                push.CreatedDate = DateTime.Now;
                pushes.Add(push);
                i = pushes.Count - 1;
            }
            if (i < 0) return null;
            var stored = pushes[i];
            switch (post.Action)
            {
                case PushAction.Update:
                    push.CreatedBy = stored.CreatedBy;
                    push.CreatedDate = stored.CreatedDate;
                    push.Status = push.ScheduledDate > DateTime.Now ? PushStatus.Scheduled : PushStatus.Completed;
                    push.ExecutedDate = push.Status == PushStatus.Completed ? DateTime.Now : null;
                    pushes[i] = stored = push;
                    break;
                case PushAction.Push:
                case PushAction.Approve:
                case PushAction.Schedule:
                    stored.Status = stored.ScheduledDate > DateTime.Now ? PushStatus.Scheduled : PushStatus.Completed;
                    if (stored.Status == PushStatus.Completed) stored.ExecutedDate = DateTime.Now;
                    break;
                case PushAction.Undo: stored.Status = PushStatus.Undone; break;
                case PushAction.Abort: stored.Status = PushStatus.Aborted; break;
                case PushAction.Delete: pushes.RemoveAt(i); return null;
            }
            return stored;
        }
    }

    /// <summary>Per coupon and store, the state the executed pushes leave (in execution order): active, dates, and active codes by (code, channel).</summary>
    public Dictionary<(int Coupon, string Store), (bool Active, DateTime? Start, DateTime? End, List<CouponInfoCodeChannel> Codes)> CouponStates()
    {
        var states = new Dictionary<(int, string), (bool, DateTime?, DateTime?, List<CouponInfoCodeChannel>)>();
        lock (Lock)
        {
            CouponPushes.ForEach(Run);
            foreach (var p in CouponPushes.Where(p => p.Status == PushStatus.Completed).OrderBy(p => p.ExecutedDate))
            {
                var info = p.Data.Object;
                var codes = info.CouponInfoCodeChannels.Where(c => c.Action is CouponCodeActivateAction.Push or CouponCodeActivateAction.Activate).ToList();
                foreach (var store in p.DestinationStoresList)
                {
                    states.TryGetValue((info.CouponId, store), out var s);
                    s = info.ActivationStatus switch
                    {
                        BoolAttribAction.YesDefault => (true, info.StartDate, info.EndDate, codes),
                        BoolAttribAction.No or BoolAttribAction.DeactivateOptions => (false, s.Item2, s.Item3, new()),
                        _ => (s.Item1, s.Item2, s.Item3, codes.Any() ? codes : s.Item4 ?? new())
                    };
                    states[(info.CouponId, store)] = s;
                }
            }
        }
        return states;
    }

    public CouponDTO? CouponWithStores(int couponId)
    {
        var c = Coupons.FirstOrDefault(x => x.CouponId == couponId);
        if (c == null) return null;
        var availabilities = CouponStates().Where(s => s.Key.Coupon == couponId).Select(s => new CouponAvailabilityDTO
        {
            CouponId = couponId, StoreKey = s.Key.Store, IsActive = s.Value.Active && !(s.Value.End < DateTime.Today),
            StartDate = s.Value.Start, EndDate = s.Value.End
        }).ToList();
        return Copy(c, availabilities);
    }

    static CouponDTO Copy(CouponDTO c, List<CouponAvailabilityDTO> availabilities) => new()
    {
        CouponId = c.CouponId, PricePointGroupId = c.PricePointGroupId, Names = c.Names, Descriptions = c.Descriptions, Discount = c.Discount,
        StartDate = c.StartDate, EndDate = c.EndDate, IsOfferedInStore = c.IsOfferedInStore, CouponAvailabilities = availabilities,
        NoOfActiveStores = availabilities.Count(a => a.IsActive)
    };

    /// <summary>Every store's code channels of the given coupons; a code is active while its store has the coupon and its end date has not passed.</summary>
    public List<CouponCodeChannelDTO> CodeChannels(List<int> couponIds)
    {
        var id = 0;
        return CouponStates().Where(s => couponIds.Contains(s.Key.Coupon)).SelectMany(s => s.Value.Codes.Select(c => new CouponCodeChannelDTO
        {
            CouponCodeChannelId = ++id, CouponCodeId = c.CouponCodeId, StoreKey = s.Key.Store,
            ChannelPrefix = Channels.FirstOrDefault(ch => ch.ChannelId == c.ChannelId)?.PromoCodePrefix ?? "",
            CouponCodeStr = CouponCodes.FirstOrDefault(x => x.CouponCodeId == c.CouponCodeId)?.Code ?? "",
            IsActive = s.Value.Active && c.EndDate >= DateTime.Today, StartDate = c.StartDate, EndDate = c.EndDate
        })).ToList();
    }

    /// <summary>The coupon's codes and channels, and per code and channel the stores where it is active or expired.</summary>
    public CouponPushEditDataDTO CouponEditData(int couponId)
    {
        var codes = CouponCodes.Where(c => c.CouponId == couponId).Select(c => new CouponCodeDTO { CouponCodeId = c.CouponCodeId, Code = c.Code }).ToList();
        var used = CouponStates().Where(s => s.Key.Coupon == couponId && s.Value.Active)
            .SelectMany(s => s.Value.Codes.Select(c => (c.CouponCodeId, c.ChannelId, s.Key.Store, Expired: c.EndDate < DateTime.Today))).ToList();
        return new()
        {
            Codes = codes, Channels = Channels,
            Summaries = used.GroupBy(u => (u.CouponCodeId, u.ChannelId)).Select(g => new CouponCodeChannelSummaryDTO
            {
                CouponCodeId = g.Key.CouponCodeId, ChannelId = g.Key.ChannelId,
                ActiveStores = g.Where(u => !u.Expired).Select(u => u.Store).ToList(), ExpiredStores = g.Where(u => u.Expired).Select(u => u.Store).ToList()
            }).ToList()
        };
    }
}
