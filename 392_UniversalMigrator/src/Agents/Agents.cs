/*
 * Declares concrete records that each close one generic custom-field Include base record over a
 * single packet type and add no members, so each pairing gets its own named type and inherits all
 * behaviour from that base. Not every base is paired with every packet type.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Matter packets get only definition, preset and value records here, with no category or
    /// category-participation record.
    /// </summary>
    public record Include_MatterCustomFieldDefinition : Include_CustomFieldDefinition<MatterPacket>;

    public record Include_MatterCustomFieldPreset : Include_CustomFieldPreset<MatterPacket>;

    public record Include_MatterCustomFieldValue : Include_CustomFieldValue<MatterPacket>;

    /// <summary>
    /// Practice-area packets are paired with all five generic bases.
    /// </summary>
    public record Include_PracticeAreaCustomFieldCategory : Include_CustomFieldCategory<PracticeAreaPacket>;

    public record Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition : Include_CustomFieldCategoryParticipatingCustomFieldDefinition<PracticeAreaPacket>;

    public record Include_PracticeAreaCustomFieldDefinition : Include_CustomFieldDefinition<PracticeAreaPacket>;

    public record Include_PracticeAreaCustomFieldPreset : Include_CustomFieldPreset<PracticeAreaPacket>;

    public record Include_PracticeAreaCustomFieldValue : Include_CustomFieldValue<PracticeAreaPacket>;

    /// <summary>
    /// The MatterParticipatingContact records are closed over MatterParticipatingEntityPacket, and
    /// they also cover all five bases.
    /// </summary>
    public record Include_MatterParticipatingContactCustomFieldCategory : Include_CustomFieldCategory<MatterParticipatingEntityPacket>;

    public record Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition : Include_CustomFieldCategoryParticipatingCustomFieldDefinition<MatterParticipatingEntityPacket>;

    public record Include_MatterParticipatingContactCustomFieldDefinition : Include_CustomFieldDefinition<MatterParticipatingEntityPacket>;

    public record Include_MatterParticipatingContactCustomFieldPreset : Include_CustomFieldPreset<MatterParticipatingEntityPacket>;

    public record Include_MatterParticipatingContactCustomFieldValue : Include_CustomFieldValue<MatterParticipatingEntityPacket>;

    /// <summary>
    /// User packets get category, category-participation and definition records, but no preset or
    /// value record.
    /// </summary>
    public record Include_UserCustomFieldCategory : Include_CustomFieldCategory<UserPacket>;

    public record Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition : Include_CustomFieldCategoryParticipatingCustomFieldDefinition<UserPacket>;

    public record Include_UserCustomFieldDefinition : Include_CustomFieldDefinition<UserPacket>;

}
