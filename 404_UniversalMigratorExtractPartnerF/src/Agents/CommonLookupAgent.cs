/*
 * Sends each shared lookup row to one of two packet kinds, depending on the list it belongs to. A
 * switch on LookupName picks a target table name and a custom field definition id. Gender,
 * MaritalStatus and ClientStatus rows target custom field presets tied to a static contact field
 * definition, while EntityType rows target contact categories. Each include then tests that table
 * name to decide whether its frame is yielded. Both frame kinds copy the row's display order,
 * subject and description under the same derived id.
 */
using System.Buffers;
using System.Collections.Immutable;
using System.Security;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class CommonLookupAgent : Agent<CommonLookup, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
        { protected get; init; }

    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CommonLookup Input,
        QueryExtractorInputContext InputContext)
    {
        // For EntityType rows this derived id also fills the tuple's CustomFieldDefinitionId slot,
        // but only the preset frame reads that slot, and it is never built from that name. Any
        // other LookupName gets Nap.Nene for both tuple values.
        string
            Id = GetCommonLookupId(Input.Id);

        (string Include, string CustomFieldDefinitionId) = Input.LookupName switch
        {
            LookupName.Gender =>
                (
                    MigrationDbContextTables.CustomFieldPresetPacket,
                    GetStaticCustomFieldDefinitionId(
                        MigrationDbContextTables.ContactPacket,
                        CustomFieldDefinitionPacketNames.Gender)
                ),

            LookupName.MaritalStatus =>
                (
                    MigrationDbContextTables.CustomFieldPresetPacket,
                    GetStaticCustomFieldDefinitionId(
                        MigrationDbContextTables.ContactPacket,
                        CustomFieldDefinitionPacketNames.Marriage_Status)
                ),

            LookupName.ClientStatus =>
                (
                    MigrationDbContextTables.CustomFieldPresetPacket,
                    GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket,
                        CustomFieldDefinitionPacketNames.Custom_Status)
                ),

            LookupName.EntityType =>
                (
                    MigrationDbContextTables.ContactCategoryPacket,
                    Id
                ),

            _ => (Nap.Nene, Nap.Nene)
        };

        // Both includes are asked about the same Include name. For example, a ClientStatus row
        // carries CustomFieldPresetPacket, and each include's Includes_Packet decides separately
        // whether its frame is yielded.
        if (Include_ContactCustomFieldPreset.Includes_Packet(Include))
        {
            // The preset links to the contact definition id from GetStaticCustomFieldDefinitionId.
            // For example, a MaritalStatus row combines ContactPacket with Marriage_Status, and a
            // ClientStatus row uses Custom_Status.
            Frame<CustomFieldPresetPacket>
                NewFrame =
                    FrameExtensions.CreateIfValid(new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            DisplayOrder = Input.DisplayOrder,
                            Subject = Input.Subject,
                            Description = Input.Description,
                            CustomFieldDefinition =
                            {
                                Id = CustomFieldDefinitionId
                            }
                        }
                    });

            yield return NewFrame;
        }

        // Contact categories carry no definition link, so CustomFieldDefinitionId is not used in
        // this branch.
        if (Include_ContactCategory.Includes_Packet(Include))
        {
            Frame<ContactCategoryPacket>
                NewFrame =
                    FrameExtensions.CreateIfValid(new Frame<ContactCategoryPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            DisplayOrder = Input.DisplayOrder,
                            Subject = Input.Subject,
                            Description = Input.Description
                        }
                    });

            yield return NewFrame;
        }
    }
}
