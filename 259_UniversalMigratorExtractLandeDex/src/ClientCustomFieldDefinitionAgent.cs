/*
 * Turns each client custom field definition from the ClientCustomFieldDefinitionApiQuery cache
 * into a text-line definition packet under the contact table, when
 * Include_ContactCustomFieldDefinition is enabled. Its Id is built from OriginalColumnName, the
 * same key ClientAgent builds from property names. As a result, values and definitions meet only
 * where those names agree.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class ClientCustomFieldDefinitionAgent : Agent<ClientCustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required ClientCustomFieldDefinitionApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientCustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Keyed on OriginalColumnName rather than DisplayName, so changing the display text leaves
        // the definition Id unchanged.
        string Id = GetClientCustomFieldDefinitionId(Input.OriginalColumnName);

        string Table = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldDefinition, false))
        {
            // Takes the first non-blank of DisplayName and OriginalColumnName. For example, a
            // blank DisplayName with OriginalColumnName "CustomField2" gives the subject
            // "CustomField2".
            string Name = new string?[]
            {
                Input.DisplayName,

                Input.OriginalColumnName

            }.WhereIsNotBlank().Coalesce();

            // Every definition is a TextLine whose parent has only its Type set, to the contact
            // table, with no Id. Enable false gives Inactive.
            yield return new Frame<CustomFieldDefinitionPacket>()
            {
                Original =
                {
                    Status = Input.Enable ? PacketStatus.Active : PacketStatus.Inactive,

                    Id = Id,

                    Kind = CustomFieldDefinitionPacketKind.TextLine,

                    Subject = Name,

                    Parent =
                    {
                        Type = Table
                    }
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<ClientCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
