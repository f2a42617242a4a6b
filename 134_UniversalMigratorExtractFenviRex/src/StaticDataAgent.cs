/*
 * Produces a fixed set of custom field definitions for contacts, rather than converting data read
 * from a source. GetItemsAsync builds one finished custom field definition frame per entry in a
 * hard-coded table, but only when the contact custom field definition flag is enabled.
 * ConvertItemAsync then hands each of those items on unchanged, so all the shaping happens while
 * items are being listed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static System.String;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Input is typed as object because the items it enumerates are already created frames, not raw
/// records.
/// </summary>
class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Acts as a pass-through: each item yields exactly one output, itself.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(
        CancellationToken Token)
    {
        // When the flag is off, the enumeration is empty, so this agent emits nothing at all.
        if (!Include_ContactCustomFieldDefinition.IsEnabled())
            yield break;

        (string ContainingTable, string ContainerName, string Kind)[] FrameTypes =
            [
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Citizenship_Country, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_IsDeceased, CustomFieldDefinitionPacketKind.CheckBox),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Medical_Disability_Type, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Orientation, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine),
            ];

        // The table has sixteen entries, all attached to the contact table. Birth_Date and
        // Death_Date are Date fields, Death_IsDeceased is a CheckBox, and the other thirteen are
        // TextLine fields. Adding a definition means adding one tuple with its table, name and
        // kind.
        foreach ((string ContainingTable, string ContainerName, string Kind) in FrameTypes)
        {
            // The Id is built from the table and field name together. Subject repeats the field
            // name, and Parent.Type records the table the field belongs to, so two tuples naming
            // the same field under different tables get different Ids.
            yield return (new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =                                 
                    {
                        Id = Frame.AggregateId(ContainingTable, ContainerName),
                        Kind = Kind,
                        Subject = ContainerName,
                        Parent =                       
                        {
                            Type = ContainingTable
                        }
                    }
                }).Create();
        }
    }
}
