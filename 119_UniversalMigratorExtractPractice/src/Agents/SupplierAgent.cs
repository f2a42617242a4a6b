/*
 * Turns one legacy supplier record into an async stream of up to nine packets: a note, a link that
 * tags the contact with the supplier category, and seven custom field values. Each group is
 * produced only when its include flag is enabled, with false passed as the fallback. Every packet
 * shares one status derived from the record's deletion flag. Each packet refers back to the
 * supplier's entity as a contact packet, as parent or participant.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class SupplierAgent : Agent<Supplier, Include_Any>
{
    /// <summary>
    /// These flags are required init properties, so each must be set when the agent is created;
    /// they decide which of the three packet groups are yielded.
    /// </summary>
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Supplier Input, QueryExtractorInputContext InputContext)
    {
        // SupplierId is the id of the packets this agent creates, while EntityId names the
        // existing contact that those packets attach to.
        var SupplierId = AgentExtensions.GetSupplierId(Input.Id);
        var EntityId = AgentExtensions.GetEntityId(Input.EntityId);
        var EntityPacketType = MigrationDbContextTables.ContactPacket;
        var PacketStatus = GetPacketStatus(Input.IsDeleted);

        // NOTE: Notes.
        if (FlagOptions.IsEnabled(Include_ContactNote, false))
        {
            // The note reuses SupplierId as its own id, so each supplier yields one note, and both
            // timestamps are converted into the awaited target time zone.
            var Note = new Frame<NotePacket>()
            {
                Original = new()
                {
                    Status = PacketStatus,
                    Id = SupplierId,
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(EntityId, EntityPacketType),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(await TargetTimeZone),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(await TargetTimeZone),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
                    },
                }
            }.CreateIfValid();
            yield return Note;
        }

        // NOTE: Supplier category label.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
        {
            // This is built with Create rather than CreateIfValid, unlike the note and the custom
            // field values, and it links the contact to the fixed supplier category.
            var CategoryValue = new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original = new()
                {
                    Status = PacketStatus,
                    Id = SupplierId,
                    ContactCategory = { Id = ContactCategory_Supplier },
                    Participant =
                    {
                        Type = EntityPacketType,
                        Id = EntityId,
                    },
                }
            }.Create();
            yield return CategoryValue;
        }

        // NOTE: Custom fields.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
        {
            // The field ids combine SupplierId with each definition id, so the seven values of one
            // supplier get separate ids under the same contact parent.
            foreach (var (DefinitionId, CustomFieldValue) in new[] {
                (CustomField_Supplier_AccountNumber, Input.AccountNumber),
                (CustomField_Supplier_BsbCode, Input.BsbCode),
                (CustomField_Supplier_AccountName, Input.AccountName),
                (CustomField_Supplier_FinancialInstitution, Input.FinancialInstitution),
                (CustomField_Supplier_ReferenceCode, Input.ReferenceCode),
                (CustomField_Supplier_TaxFileNumber, Input.TaxFileNumber),
                (CustomField_Supplier_BusinessType, Input.BusinessType),
            })
            {
                var ContactCustomFieldValue = new Frame<CustomFieldValuePacket>()
                {
                    Original = new()
                    {
                        Status = PacketStatus,
                        Id = Frame.AggregateId(SupplierId, DefinitionId),
                        Value = CustomFieldValue,
                        Parent = PolymorphicIds.From(EntityId, EntityPacketType),
                        CustomFieldDefinition = { Id = DefinitionId },
                    }
                }.CreateIfValid();
                yield return ContactCustomFieldValue;
            }
        }
    }
}
