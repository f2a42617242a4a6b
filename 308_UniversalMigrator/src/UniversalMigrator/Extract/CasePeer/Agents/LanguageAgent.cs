/*
 * Turns each language record from the Cache query into a custom field preset frame, so languages
 * become presets of a contact custom field. GetItemsAsync hands the query over as the item stream,
 * and ConvertItemAsync yields at most one frame per record, only while the preset flag is on.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Common.CasePeer.Agents.Requests;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class LanguageAgent : Agent<LanguageJson, Include_Any>
{
    /// <summary>
    /// While this flag is disabled, records are still read but no record yields a frame.
    /// </summary>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required LanguageApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LanguageJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string catagoryAgentId = GetLanguageId(Input.Id);

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset))
        {
            // Each preset points at the fixed ContactPacket definition named Language_Native,
            // which ties every language to that one field. A missing Name becomes an empty
            // Subject, and Source keeps the serialized record with its view URL.
            yield return new Frame<CustomFieldPresetPacket>()
            {
                Original =
                {
                    Id = catagoryAgentId,
                    Subject = Input.Attributes?.Name /* NOT Null */ ?? "",

                    CustomFieldDefinition =
                    {
                        Id = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();
        }
    }

    protected override IAsyncEnumerable<LanguageJson> GetItemsAsync(CancellationToken Token) => Cache;
}
