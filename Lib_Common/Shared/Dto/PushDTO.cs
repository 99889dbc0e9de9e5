/*
 * PushDTO is the common header of a push; PushTypedDTO adds the type-specific metadata as Data.
 */
using Lib_Common.Shared.DataPush;

namespace Lib_Common.Shared.Dto;

public class PushDTO
{
    public int PushId { get; set; }
    /// <summary>
    /// A Guid here, while other shapes in this library carry brand ids as strings, so mapping
    /// between them needs conversion.
    /// </summary>
    public Guid BrandId { get; set; }
    public PushType PushType { get; set; }
    public DateTime CreatedDate { get; set; }
    public string CreatedBy { get; set; }
    public string CreatedByUserName { get; set; }
    public string Description { get; set; }
    public int DestinationHierarchyId { get; set; }
    public List<string> DestinationStoresList { get; set; } = new();
    public PushStatus Status { get; set; }
    public DateTime? ScheduledDate { get; set; }
    public DateTime? ExecutedDate { get; set; }
    public string ExecutionError { get; set; }
}

public class PushTypedDTO<TMeta, TInfo> : PushDTO
{
    /// <summary>
    /// Holds TMeta, for example CouponPushMeta paired with CouponPushInfo in PushActionPost.
    /// </summary>
    public TMeta Data { get; set; }
}
