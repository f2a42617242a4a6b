/*
 * Turns each client record from the ClientApiQuery cache into migration packets: a contact, its
 * category membership and eight custom field values. GetItemsAsync exposes the cached clients as
 * the item source, and ConvertItemAsync yields packets for each client, with each group gated by
 * its own include flag. All packets share the Id from GetClientId, so the category link and the
 * field values point back at the same contact row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class ClientAgent : Agent<ClientJson, Include_Any>
{
    /// <summary>
    /// Each required flag is checked in ConvertItemAsync through FlagOptions.IsEnabled, so leaving
    /// one off skips its whole group of packets for every client.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    public required ClientApiQuery Cache { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Computed once and reused in four places: the contact Id, the category link's Id, its
        // participant Id, and the owner half of every custom field value Id, so these stay in
        // step.
        string Id = GetClientId(Input.Id);

        // The contact packet table name is the type tag for both the category participant and the
        // custom field value parent, pairing with Id to locate the contact.
        string Table = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact, false))
        {
            // ParseName splits the raw client name into kind and name parts, while the unsplit
            // name is still kept below as FullName.
            ContactPacket.ParseName(
                Input.ClientName,
                out var Kind,
                out var NamePrefix,
                out var FirstName,
                out var MiddleName,
                out var LastName,
                out var NameSuffix);

            // Status follows IsActive: 1 gives Active, while 0 or a negative value gives Inactive.
            // A null ClientNo or ClientName becomes an empty string, and the raw input is
            // serialized into Source.
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Status = Input.IsActive > 0 ? PacketStatus.Active : PacketStatus.Inactive,

                    Id = Id,

                    Kind = Kind,

                    ReferenceCode = Input.ClientNo ?? string.Empty,

                    FullName = Input.ClientName ?? string.Empty,

                    Prefix = NamePrefix,

                    FirstName = FirstName,

                    MiddleName = MiddleName,

                    LastName = LastName,

                    Suffix = NameSuffix,
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
        {
            // The category link reuses the client Id as its own Id, giving one membership per
            // client, taken from ClientTypeId.
            yield return new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Id,

                    ContactCategory =
                    {
                        Id = GetClientTypeId(Input.ClientTypeId)
                    },

                    Participant =
                    {
                        Type = Table,

                        Id = Id
                    }
                }
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
        {
            // Definition Ids come from property names, for example nameof(Input.CustomField1) is
            // "CustomField1". They match ClientCustomFieldDefinitionAgent's ids only where a
            // definition's OriginalColumnName equals that name.
            var Relations = new (string Id, string Value)[]
            {
                // User-Defined Fields
                (GetClientCustomFieldDefinitionId(nameof(Input.CustomField1)), Input.CustomField1),

                (GetClientCustomFieldDefinitionId(nameof(Input.CustomField2)), Input.CustomField2),

                (GetClientCustomFieldDefinitionId(nameof(Input.CustomField3)), Input.CustomField3),

                (GetClientCustomFieldDefinitionId(nameof(Input.CustomField4)), Input.CustomField4),

                (GetClientCustomFieldDefinitionId(nameof(Input.CustomField5)), Input.CustomField5),

                // External IDs
                (GetClientCustomFieldDefinitionId(nameof(Input.ExternalId1)), Input.ExternalId1),

                (GetClientCustomFieldDefinitionId(nameof(Input.ExternalId2)), Input.ExternalId2),

                (GetClientCustomFieldDefinitionId(nameof(Input.ExternalId3)), Input.ExternalId3),
            };

            // A value packet is built for every one of the eight fields, even a null one, which is
            // stored as an empty string. AggregateId joins the client Id and the definition Id, so
            // each client gets a distinct value Id per field.
            foreach (var (DefinitionId, Value) in Relations)
            {
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, DefinitionId),

                        Value = Value ?? string.Empty,

                        Parent = PolymorphicIds.From(Id, Table),

                        CustomFieldDefinition =
                        {
                            Id = DefinitionId
                        }
                    }
                }.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<ClientJson> GetItemsAsync(CancellationToken Token) => Cache;
}
