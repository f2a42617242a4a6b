/*
 * Declares bodiless records, each closing a generic engine-option base over specific packet types,
 * so a caller can name a packet set by type alone. Single-packet options take one type, join
 * options take a link packet type then two entity packet types, and the polymorphic option takes
 * two packet types.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    public record Include_ActivityTag : PacketEngineOption<ActivityTagPacket>;
    /// <summary>
    /// The three activity-tag join options share the link and tag packet types and differ only in
    /// the third argument: time, expense or fee activity.
    /// </summary>
    public record Include_ActivityTagRelatedTimeActivity : JoinPacketEngineOption<ActivityTagRelatedEntityPacket, ActivityTagPacket, TimeActivityPacket>;
    public record Include_ActivityTagRelatedExpenseActivity : JoinPacketEngineOption<ActivityTagRelatedEntityPacket, ActivityTagPacket, ExpenseActivityPacket>;
    public record Include_ActivityTagRelatedFeeActivity : JoinPacketEngineOption<ActivityTagRelatedEntityPacket, ActivityTagPacket, FeeActivityPacket>;
    public record Include_ActivityTagCategory : PacketEngineOption<ActivityTagCategoryPacket>;
    public record Include_TimeActivityTemplate : PacketEngineOption<TimeActivityTemplatePacket>;
    public record Include_ExpenseActivityTemplate : PacketEngineOption<ExpenseActivityTemplatePacket>;
    public record Include_FeeActivityTemplate : PacketEngineOption<FeeActivityTemplatePacket>;
    public record Include_CalendarEntry : PacketEngineOption<CalendarEntryPacket>;
    public record Include_CalendarEntryCategory : PacketEngineOption<CalendarEntryCategoryPacket>;
    public record Include_CalendarEntryCategoryParticipatingCalendarEntry : JoinPacketEngineOption<CalendarEntryCategoryParticipatingEntityPacket, CalendarEntryCategoryPacket, CalendarEntryPacket>;
    /// <summary>
    /// Contact and matter share CalendarEntryRelatedEntityPacket as link type, so only the last
    /// type argument tells these records apart.
    /// </summary>
    public record Include_CalendarEntryRelatedContact : JoinPacketEngineOption<CalendarEntryRelatedEntityPacket, CalendarEntryPacket, ContactPacket>;
    public record Include_CalendarEntryRelatedMatter : JoinPacketEngineOption<CalendarEntryRelatedEntityPacket, CalendarEntryPacket, MatterPacket>;
    /// <summary>
    /// This option uses the two-argument polymorphic base rather than a join base.
    /// </summary>
    public record Include_CalendarEntryParticipatingEmailAddress : PolymorphicPacketEngineOption<CalendarEntryParticipatingEmailAddressPacket, CalendarEntryPacket>;
    /// <summary>
    /// This uses a different link type than the related-contact option, though both end in
    /// ContactPacket.
    /// </summary>
    public record Include_CalendarEntryParticipatingContact : JoinPacketEngineOption<CalendarEntryParticipatingEntityPacket, CalendarEntryPacket, ContactPacket>;
}
