/*
 * Declares empty records that add no members, so every behavior comes from the generic base each
 * one closes over. There are three base shapes: one packet type, two packet types, or three packet
 * types. The types differ only by name and type arguments.
 */
#nullable enable

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_GlTransaction : PacketEngineOption<GlTransactionPacket>
{
}

public record Include_GlActivity : PacketEngineOption<GlActivityPacket>
{
}

/// <summary>
/// Both trust balance options close the same first argument and differ only in the second. Record
/// equality also compares the runtime type, so instances of the two never compare equal.
/// </summary>
public record Include_ContactTrustAccountBalance : PolymorphicPacketEngineOption<GlActivityPacket, ContactPacket>
{
}

public record Include_MatterTrustAccountBalance : PolymorphicPacketEngineOption<GlActivityPacket, MatterPacket>
{
}

public record Include_RateClass : PacketEngineOption<RateClassPacket>
{
}

/// <summary>
/// The rate class join options pair one of two link packet types with RateClassPacket and a third
/// packet type.
/// </summary>
public record Include_RateClassAssignedToContact : JoinPacketEngineOption<RateClassAssignedToEntityPacket, RateClassPacket, ContactPacket>
{
}

public record Include_RateClassAssignedToMatter : JoinPacketEngineOption<RateClassAssignedToEntityPacket, RateClassPacket, MatterPacket>
{
}

public record Include_RateClassParticipatingUser : JoinPacketEngineOption<RateClassParticipatingEntityPacket, RateClassPacket, UserPacket>
{
}

public record Include_Tag : PacketEngineOption<TagPacket>
{
}

/// <summary>
/// The seven tag options share TagRelatedEntityPacket and TagPacket as their first two arguments
/// and vary only the third.
/// </summary>
public record Include_TagRelatedContact : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, ContactPacket>
{
}

public record Include_TagRelatedMatter : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, MatterPacket>
{
}

public record Include_TagRelatedArInvoice : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, ArInvoicePacket>
{
}

public record Include_TagRelatedApInvoice : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, ApInvoicePacket>
{
}

public record Include_TagRelatedTimeActivity : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, TimeActivityPacket>
{
}

public record Include_TagRelatedExpenseActivity : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, ExpenseActivityPacket>
{
}

public record Include_TagRelatedFeeActivity : JoinPacketEngineOption<TagRelatedEntityPacket, TagPacket, FeeActivityPacket>
{
}
