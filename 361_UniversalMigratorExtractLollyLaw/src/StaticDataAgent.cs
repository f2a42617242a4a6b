/*
 * Emits fixed reference data that exists without any source query. GetItemsAsync yields custom
 * field definitions for a hard-coded list of contact fields, each only when its parent type is
 * included, and then a single default rate class if that include is enabled. ConvertItemAsync
 * passes each item through unchanged. Through the base class, that pass-through runs only when a
 * default API client exists; otherwise conversion yields nothing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

/// <summary>
/// Input is typed as object because the items yielded here are already finished frames.
/// </summary>
internal class StaticDataAgent: Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_RateClass Include_RateClass { protected get; init; }

    /// <summary>
    /// Returns the input unchanged, because GetItemsAsync already builds complete frames and there
    /// is nothing left to convert.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        yield return Input;
    }

    /// <summary>
    /// Each tuple is a parent packet type, a field subject and a field kind. All entries use the
    /// contact parent, and only Birth_Date is DateTime; the rest are TextLine.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        (string Parent, string CustomFieldSubject, string CustomFieldKind)[] CustomFieldExtracts =
        [
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.AlienRegistrationNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date_Approximate, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Region, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Type, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ReferredBy_Name, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Religion, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
        ];

        // Entries are handled in table order. Each one that passes the filter yields exactly one
        // definition frame.
        foreach ((string Parent, string CustomFieldSubject, string CustomFieldKind) in CustomFieldExtracts)
        {
            // The check is made per entry, so turning off a parent type drops every definition
            // under that parent at once.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent))
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Parent, CustomFieldSubject),
                        Kind = CustomFieldKind,
                        Subject = CustomFieldSubject,
                        Parent = { Type = Parent },
                    },
                }.Create();
        }

        // Yields at most one rate class: the default id and subject from RateClassPackets, emitted
        // only when the include is enabled.
        if (Include_RateClass.IsEnabled())
            yield return new Frame<RateClassPacket>()
            {
                Original =
                {
                    Id = RateClassPackets.DefaultId(),
                    Subject = RateClassPackets.DefaultSubject(),
                },
            }.Create();
    }
}
