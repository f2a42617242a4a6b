/*
 * Emits a fixed set of reference packets built in code instead of reading rows from the legacy
 * database. It yields contact categories, custom-field definitions and activity-tag categories, in
 * that order, and each group is gated by its own include option. ConvertItemAsync hands every item
 * on unchanged, so the packets built in GetItemsAsync are the agent's output as they stand. The
 * four include options are required init properties and must be set before enumeration starts.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class StaticDataAgent
    : Agent<object, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ActivityTagCategory Include_ActivityTagCategory { protected get; init; }

    /// <summary>
    /// Items arrive here already finished by Frame.Create in GetItemsAsync, so each input is
    /// yielded once, unchanged, and the context is not used.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// Overriding the base source means LegacyDb is never queried by this agent; every packet comes
    /// from the literal lists below.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // When this flag is off, none of the 24 contact categories are emitted. The list holds 16
        // ContactCategory aliases from Agent followed by 8 ContactCategoryPacketNames entries.
        if (FlagOptions.IsEnabled(Include_ContactCategory))
        {
            foreach (string CategoryId in new[]
            {
                ContactCategory_Acct_Firm,
                ContactCategory_Acquisition,
                ContactCategory_Affiliation,
                ContactCategory_Client_Cont,
                ContactCategory_Clnt_Refer,
                ContactCategory_Competition,
                ContactCategory_Employee,
                ContactCategory_Mailing,
                ContactCategory_Matt_Refer,
                ContactCategory_Name_Link,
                ContactCategory_Party,
                ContactCategory_Payee,
                ContactCategory_Payor,
                ContactCategory_Policy,
                ContactCategory_Rolodex,
                ContactCategory_Vendor_Cont,
                ContactCategoryPacketNames.Bank,
                ContactCategoryPacketNames.Client,
                ContactCategoryPacketNames.Expert,
                ContactCategoryPacketNames.Insurance,
                ContactCategoryPacketNames.Judge,
                ContactCategoryPacketNames.LawFirm,
                ContactCategoryPacketNames.Vendor,
                ContactCategoryPacketNames.Witness,
            })
            {
                // Id, ReferenceCode and Subject are all set to the same category string, so a
                // category is identified by that string alone.
                yield return new Frame<ContactCategoryPacket>
                {
                    Original =
                    {
                        Id = CategoryId,
                        ReferenceCode = CategoryId,
                        Subject = CategoryId,
                    }
                }.Create();
            }
        }

        // CustomFieldDefinitionPacket
        foreach ((string Parent, string Name, string Kind) CustomField in new[]
        {
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Account_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Weight, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Children_Total, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
        })
        {
            // The 14 definitions (one on MatterPacket, 13 on ContactPacket) are not gated by a
            // flag. Each one is emitted when either include option, cast to PacketEngineOption,
            // accepts its parent table. For example, ClaimNumber is emitted if either option's
            // Includes_Parent returns true for MatterPacket. A definition accepted by both options
            // is still yielded only once.
            if (((PacketEngineOption)Include_MatterCustomFieldDefinition).Includes_Parent(CustomField.Parent) ||
                ((PacketEngineOption)Include_ContactCustomFieldDefinition).Includes_Parent(CustomField.Parent))
            {
                // The Id combines parent and name through Frame.AggregateId, while Subject holds
                // only the field name and Parent.Type the parent table name. Every definition here
                // is a TextLine, including the date, height and weight fields.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CustomField.Parent, CustomField.Name),
                        Kind = CustomField.Kind,
                        Subject = CustomField.Name,
                        Parent =
                        {
                            Type = CustomField.Parent
                        }
                    }
                }.Create();
            }
        }

        // When the flag is on, six categories are emitted, one per work-type prefix.
        if (FlagOptions.IsEnabled(Include_ActivityTagCategory))
        {
            foreach ((string Id, string Name) in new[]
            {
                (GetActivityTagActivityId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmActivity),
                (GetActivityTagActivitySetId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmActivitySet),
                (GetActivityTagCostId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmCost),
                (GetActivityTagPhaseId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmPhase),
                (GetActivityTagTaskId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmTask),
                (GetActivityTagTaskSetId_Prefix, FirmActivityTaggingCategoryPacketNames.FirmTaskSet),
            })
            {
                // The Id is the bare prefix string that Agent's GetActivityTag*Id helpers pass to
                // Frame.PrefixId. The Subject is the display name from
                // FirmActivityTaggingCategoryPacketNames.
                yield return new Frame<ActivityTagCategoryPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Name,
                    }
                }.Create();
            }
        }
    }
}
