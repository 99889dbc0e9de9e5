/*
 * A named tag owned by a brand, with its creation time.
 */
namespace Lib_Common.Shared.Model;

public class Tag
{
    public int Id { get; set; }
    public Guid BrandId { get; set; }
    public DateTime CreationTime { get; set; }
    public string Name { get; set; }
}
