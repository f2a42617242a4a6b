/*
 * Declares parameterless option records, each told apart only by its own type and the base it
 * derives from: a plain activation option, a single packet type, a join of three packet types, or
 * a pair of packet types for custom field values. The packet type arguments come from the Storage
 * namespace imported here.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    public record Include_ArInvoiceAsTimeActivity() : ActivateEngineOption();

    public record Include_ArInvoiceAsExpenseActivity() : ActivateEngineOption();

    /// <summary>
    /// Shares ArInvoiceRelatedEntityPacket and ArInvoicePacket with the matter variant below; only
    /// the third type argument differs.
    /// </summary>
    public record Include_ArInvoiceRelatedContact() : JoinPacketEngineOption<ArInvoiceRelatedEntityPacket, ArInvoicePacket, ContactPacket>();

    public record Include_ArInvoiceRelatedMatter() : JoinPacketEngineOption<ArInvoiceRelatedEntityPacket, ArInvoicePacket, MatterPacket>();

    public record Include_ArPayment() : PacketEngineOption<ArPaymentPacket>();

    public record Include_ArPaymentAllocation() : PacketEngineOption<ArPaymentAllocationPacket>();

    public record Include_ArInvoiceCustomFieldValue() : PolymorphicPacketEngineOption<CustomFieldValuePacket, ArInvoicePacket>();

    public record Include_PracticeArea() : PacketEngineOption<PracticeAreaPacket>();

    public record Include_MatterCategory() : PacketEngineOption<MatterCategoryPacket>();

    public record Include_MatterCategoryParticipatingMatter() : JoinPacketEngineOption<MatterCategoryParticipatingEntityPacket, MatterCategoryPacket, MatterPacket>();

    public record Include_Matter() : PacketEngineOption<MatterPacket>();

    public record Include_MatterParticipatingContact() : JoinPacketEngineOption<MatterParticipatingEntityPacket, MatterPacket, ContactPacket>();

    public record Include_MatterParticipatingUser() : JoinPacketEngineOption<MatterParticipatingEntityPacket, MatterPacket, UserPacket>();

    /// <summary>
    /// Uses the same base type arguments as Include_MatterParticipatingContact. Record equality
    /// compares runtime types, so instances of these two records are never equal.
    /// </summary>
    public record Include_MatterOriginatingContact() : JoinPacketEngineOption<MatterParticipatingEntityPacket, MatterPacket, ContactPacket>();

    public record Include_MatterStage() : PacketEngineOption<MatterStagePacket>();

    public record Include_GlBankAccount() : PacketEngineOption<GlBankAccountPacket>();

    public record Include_GlCategory() : PacketEngineOption<GlCategoryPacket>();
}
