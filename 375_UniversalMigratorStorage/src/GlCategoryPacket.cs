/*
 * A category packet that also carries a kind and a parent Gl category.
 */
namespace UniversalMigrator.Storage;

public class GlCategoryPacket : CategoryPacket, IParentCategoryPacket<GlCategoryPacket, GlCategoryPacketId>, IKind<string>
{
    /// <summary>
    /// The interface's ParentCategory reads and writes ParentGlCategory, so both names reach one
    /// value.
    /// </summary>
    GlCategoryPacketId IParentCategoryPacket<GlCategoryPacket, GlCategoryPacketId>.ParentCategory
    {
        get => ParentGlCategory;
        set => ParentGlCategory = value;
    }
    public string Kind { get; set; } = Data.None;
    public GlCategoryPacketId ParentGlCategory { get; set; } = new();
}
