/*
 * A calendar category that can sit under a parent calendar category; the interface's
 * ParentCategory reads and writes the same ParentCalendarEntryCategory value.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryCategoryPacket : CategoryPacket, IParentCategoryPacket<CalendarEntryCategoryPacket, CalendarEntryCategoryPacketId>
{
    CalendarEntryCategoryPacketId IParentCategoryPacket<CalendarEntryCategoryPacket, CalendarEntryCategoryPacketId>.ParentCategory { get => ParentCalendarEntryCategory; set => ParentCalendarEntryCategory = value; }
    public CalendarEntryCategoryPacketId ParentCalendarEntryCategory { get; set; } = new();
}
