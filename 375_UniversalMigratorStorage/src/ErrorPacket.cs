/*
 * Error entry as a category packet, with parent, child and other id links, each created non-null,
 * and a kind that starts as DEFAULT_ID.
 */
namespace UniversalMigrator.Storage;

public class ErrorPacket : CategoryPacket
{
    public PolymorphicId Parent { get; set; } = new();

    public PolymorphicId Child { get; set; } = new();

    public PolymorphicId Other { get; set; } = new();

    public string Kind { get; set; } = VirtualRecords.DEFAULT_ID;
}
