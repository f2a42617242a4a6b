/*
 * Produces a fixed set of seed records for the extraction pipeline rather than reading them from a
 * source. GetItemsAsync lazily yields these groups in order: the internal-contact virtual record
 * frame, the firm-documents virtual record frame, up to twelve custom field definitions for
 * contacts and matters, and two contact categories. Each group is gated by one of the required
 * include options set at construction. ConvertItemAsync passes every produced frame through
 * unchanged, so whatever GetItemsAsync emits is exactly what flows downstream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FirmCentral;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class StaticDataAgent
    : Agent<Storage.Frame, Include_Any>
{
    /// <summary>
    /// These five options are required, so a caller must set each one in the object initializer.
    /// The protected getter keeps them readable only within the agent hierarchy. Each option
    /// decides whether one group of records is yielded.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// This is an identity conversion: the frame built in GetItemsAsync is yielded once as-is, and
    /// the input context is not consulted.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Storage.Frame Input,
        QueryExtractorInputContext InputContext
    )
    {
        yield return Input;
    }

    /// <summary>
    /// Because this is an iterator, nothing is built until the caller enumerates it. Each disabled
    /// option skips its yield, so the sequence is empty when every option is off.
    /// </summary>
    protected override async IAsyncEnumerable<Storage.Frame> GetItemsAsync(
        CancellationToken Token
    )
    {
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // The frame for the internal contact virtual record is emitted only when the contact
            // option is enabled.
            yield return Storage.VirtualRecords
                .Contact
                .Internal
                .Frame();
        }

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // The firm-documents matter frame is emitted only when the matter option is enabled,
            // after the contact frame if that one was produced.
            yield return Storage.VirtualRecords
                .Matter
                .FirmDocuments
                .Frame();
        }

        (string Parent, string Name, string NameQualifier, string Kind)[] Values =
        [
            (
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Name_DoingBusinessAs,
                $"{CustomFieldDefinitionPacketNames.Name_DoingBusinessAs}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.ReferredBy,
                $"{CustomFieldDefinitionPacketNames.ReferredBy}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Spouse_Name,
                $"{CustomFieldDefinitionPacketNames.Spouse_Name}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Name_Nickname,
                $"{CustomFieldDefinitionPacketNames.Name_Nickname}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Statute_Date,
                $"{CustomFieldDefinitionPacketNames.Statute_Date}/DateTime",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.CourtCase_Number,
                $"{CustomFieldDefinitionPacketNames.CourtCase_Number}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Legacy_ClientId,
                $"{CustomFieldDefinitionPacketNames.Legacy_ClientId}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Legacy_MatterId,
                $"{CustomFieldDefinitionPacketNames.Legacy_MatterId}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Ledes_MatterId,
                $"{CustomFieldDefinitionPacketNames.Ledes_MatterId}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Custom_ReferenceCode,
                $"{CustomFieldDefinitionPacketNames.Custom_ReferenceCode}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.External_ReferenceCode,
                $"{CustomFieldDefinitionPacketNames.External_ReferenceCode}",
                CustomFieldDefinitionPacketKind.TextLine
            ),

            (
                MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction,
                $"{CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction}",
                CustomFieldDefinitionPacketKind.TextLine
            ),
        ];

        // Each tuple holds the parent table, the definition name, the subject text and the field
        // kind. Four tuples use ContactPacket and eight use MatterPacket, and every kind is
        // TextLine. The subject equals the name except for Statute_Date, whose subject carries a
        // "/DateTime" suffix.
        foreach (var (Parent, Name, NameQualifier, Kind) in Values)
        {
            // The two checks are OR-ed, so a tuple is emitted when either option's Includes_Parent
            // accepts its parent table. For example, a ContactPacket entry passes whenever the
            // matter option alone accepts ContactPacket.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
            {
                // The Id comes from AggregateId over the parent table and the name, and
                // Parent.Type records which table the definition belongs to. The value returned by
                // Create() is what gets yielded.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Parent, Name),
                        Kind = Kind,
                        Subject = NameQualifier,
                        Parent =
                        {
                            Type = Parent,
                        }
                    }
                }
                .Create();
            }
        }

        // The opposing-party category uses the same value for both Id and Subject.
        if (FlagOptions.IsEnabled(Include_ContactCategory))
        {
            yield return new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = OpposingParty,
                    Subject = OpposingParty,
                },
            }
            .Create();
        }

        // The same option is checked again separately for the default role category. Its Id comes
        // from ContactRoleId applied to the role name, and the name itself becomes the Subject.
        if (FlagOptions.IsEnabled(Include_ContactCategory))
        {
            var Contact_Role = Helpers.DefaultContactRoleName;

            yield return new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = ContactRoleId(Contact_Role),
                    Subject = Contact_Role,
                },
            }
            .Create();
        }
    }
}
