/*
 * Relates a calendar entry to any entity, whose id must be valid.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryRelatedEntityPacket : CalendarEntryRelatedPacket
{
    public PolymorphicId RelatedTo { get; set; } = new();
    public override bool IsValid() => base.IsValid() && RelatedTo.IsValid();
}
