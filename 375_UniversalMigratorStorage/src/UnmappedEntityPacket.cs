/*
 * Category packet for a source entity without a mapping, holding a parent link, a kind, an
 * optional date, a stage and a category; its strings start as DEFAULT_ID.
 */
namespace UniversalMigrator.Storage;

public class UnmappedEntityPacket : CategoryPacket, IDate,
                                    IKind<string>
{
    public PolymorphicId Parent { get; set; } = new();

    public string Kind { get; set; } = VirtualRecords.DEFAULT_ID;

    public DateTimeOffset? Date { get; set; }

    public string Stage { get; set; } = VirtualRecords.DEFAULT_ID;

    public string Category { get; set; } = VirtualRecords.DEFAULT_ID;
}
