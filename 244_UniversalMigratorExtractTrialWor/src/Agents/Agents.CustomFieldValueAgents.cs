/*
 * Turns each cached client row into custom field value packets: four attach to the client's
 * contact (birth date, gender, marital status, SSN) and two attach to its matter (accident date,
 * statute date). Each value carries its parent's id together with that parent's packet table name,
 * so one packet type can point at either a contact or a matter. The contact group and the matter
 * group each have their own include setting. Rows come from the by-matter client cache instead of
 * a fresh query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

class CustomFieldValueAgent_Contact_Client : Agent<Contact_Client, Include_Any>
{
    /// <summary>
    /// Controls the four contact-level values; when disabled, those tuples are skipped in the loop.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Controls the two matter-level values (accident and statute dates).
    /// </summary>
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// Supplies the rows; GetItemsAsync enumerates its Values.
    /// </summary>
    public required Contact_Client_Cache_ByMatter Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_Client Input, QueryExtractorInputContext InputContext)
    {
        // Computed once per row and used as the id base for all six packets, while ParentId
        // switches between the contact id and the matter id.
        var ContactId_Contact_Clients
        =
            Id_Contact_Clients(Input.Id);

        // The whole array is built before the loop starts, so every id lookup and StringValue call
        // runs even for groups whose include flag is off.
        foreach (var (
            Include,
            PacketName,
            ParentId,
            FieldDefinitionPacketName,
            Value
            )
        in new[] {

            (
                Include_ContactCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.ContactPacket,
                Id_Contact_Contacts(Input.ContactId),
                CustomFieldDefinitionPacketNames.Birth_Date,
                CustomFieldValuePacket.StringValue(Input.Custom_DOB)
            ),
            (
                Include_ContactCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.ContactPacket,
                Id_Contact_Contacts(Input.ContactId),
                CustomFieldDefinitionPacketNames.Gender,
                CustomFieldValuePacket.StringValue(Input.Custom_Gender)
            ),
            (
                Include_ContactCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.ContactPacket,
                Id_Contact_Contacts(Input.ContactId),
                CustomFieldDefinitionPacketNames.Marriage_Status,
                CustomFieldValuePacket.StringValue(Input.Custom_Marital)
            ),
            (
                Include_ContactCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.ContactPacket,
                Id_Contact_Contacts(Input.ContactId),
                CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                CustomFieldValuePacket.StringValue(Input.Custom_SSN)
            ),
            (
                Include_MatterCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.MatterPacket,
                Id_Matter_CaseTable(Input.MatterId),
                CustomFieldDefinitionPacketNames.Accident_Date,
                CustomFieldValuePacket.StringValue(Input.Custom_DateOfAccident)
            ),
            (
                Include_MatterCustomFieldValue.IsEnabled(),
                MigrationDbContextTables.MatterPacket,
                Id_Matter_CaseTable(Input.MatterId),
                CustomFieldDefinitionPacketNames.Statute_Date,
                CustomFieldValuePacket.StringValue(Input.Custom_SOL)
            )
        }) {

            // Skipping here leaves the other group's tuples still yielded.
            if (!Include)
                continue;

            // The value id combines the client row id with the field definition name, so the six
            // values from one row differ by field name. The parent pairs the contact or matter id
            // with its packet table, and CreateIfValid receives the finished frame.
            yield return
                FrameExtensions.CreateIfValid<CustomFieldValuePacket>(
                    new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(
                                ContactId_Contact_Clients,
                                FieldDefinitionPacketName
                            ),
                            Value = Value,
                            Parent = PolymorphicIds.From(
                                ParentId,
                                PacketName
                            ),
                            CustomFieldDefinition =
                            {
                                Id = FieldDefinitionPacketName
                            }
                        }
                    }
                );
        }
    }
    protected override IAsyncEnumerable<Contact_Client> GetItemsAsync(CancellationToken Token)
    {
        // Cached rows are replayed as an async sequence.
        return Cache.Values.ToAsyncEnumerable();
    }
}
