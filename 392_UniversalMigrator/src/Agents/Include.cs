/*
 * Declares one empty record per packet kind that agents can be told to include. Single-type
 * options derive from PacketEngineOption, and join options derive from JoinPacketEngineOption with
 * three packet types. No record adds members, so each record's own type is what sets it apart from
 * others sharing the same base.
 */
using Framework;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CalendarEntryParticipatingUser : JoinPacketEngineOption<CalendarEntryParticipatingEntityPacket, CalendarEntryPacket, UserPacket>;
public record Include_TaskEntryCategory : PacketEngineOption<TaskEntryCategoryPacket>;
public record Include_TaskEntryCategoryParticipatingTaskEntry : JoinPacketEngineOption<TaskEntryCategoryParticipatingEntityPacket, TaskEntryCategoryPacket, TaskEntryPacket>;
public record Include_TaskEntry : PacketEngineOption<TaskEntryPacket>;
/// <summary>
/// Join options that share a first type argument, such as these two task-entry related ones or the
/// two assigned-to ones below, differ only in their last argument.
/// </summary>
public record Include_TaskEntryRelatedContact : JoinPacketEngineOption<TaskEntryRelatedEntityPacket, TaskEntryPacket, ContactPacket>;
public record Include_TaskEntryRelatedMatter : JoinPacketEngineOption<TaskEntryRelatedEntityPacket, TaskEntryPacket, MatterPacket>;
public record Include_TaskEntryAssignedToUser : JoinPacketEngineOption<TaskEntryAssignedToEntityPacket, TaskEntryPacket, UserPacket>;
public record Include_TaskEntryAssignedToContact : JoinPacketEngineOption<TaskEntryAssignedToEntityPacket, TaskEntryPacket, ContactPacket>;
public record Include_Contact : PacketEngineOption<ContactPacket>;
public record Include_ContactRelatedContact : JoinPacketEngineOption<ContactRelatedEntityPacket, ContactPacket, ContactPacket>;
public record Include_ContactRelatedUser : JoinPacketEngineOption<ContactRelatedEntityPacket, ContactPacket, UserPacket>;
/// <summary>
/// In the address joins, the first and third arguments are the same packet type. The joins above
/// instead use a separate participating, related or assigned packet.
/// </summary>
public record Include_ContactPostalAddress : JoinPacketEngineOption<PostalAddressPacket, ContactPacket, PostalAddressPacket>;
public record Include_ContactWebAddress : JoinPacketEngineOption<WebAddressPacket, ContactPacket, WebAddressPacket>;
public record Include_ContactSocialAddress : JoinPacketEngineOption<SocialAddressPacket, ContactPacket, SocialAddressPacket>;
public record Include_ContactPhoneNumber : JoinPacketEngineOption<PhoneAddressPacket, ContactPacket, PhoneAddressPacket>;
