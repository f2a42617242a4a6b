/*
 * Extracts object definitions that no resolved definition cache claims, emitting a definition
 * frame for each and, when enabled, one frame per instance fetched through the API. GetItemsAsync
 * collects the Ids held by the sixteen caches into a set and returns the remaining definitions
 * from TableNames in ascending Id order. ConvertItemAsync then turns each definition into frames,
 * using TableFields to build the instance query. Each instance frame refers back to its definition
 * through the same derived definition Id. Nothing is produced for an item when the default client
 * is not an ApiClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.Runtime.ExceptionServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Common.CenterBase;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class UnmappedEntityAgent : Agent<ObjectDefinitionJson, Include_Any>
{
    /// <summary>
    /// The switches, tables and caches are set once through required init properties and can be
    /// read only by this agent and its subclasses.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required ObjectDefinitions TableNames { protected get; init; }
    public required DefinitionFields_ByObjectDefinitionId TableFields { protected get; init; }

    /// <summary>
    /// Only each cache's Value Id is read here, and only in GetItemsAsync, to mark a definition as
    /// already mapped.
    /// </summary>
    public required ResolvedActivityCategoryDefinitionCache Cache01 { protected get; init; }
    public required ResolvedActivityDefinitionCache Cache02 { protected get; init; }
    public required ResolvedAttachmentDefinitionCache Cache03 { protected get; init; }
    public required ResolvedCommunicationDefinitionCache Cache04 { protected get; init; }
    public required ResolvedContactDefinitionCache Cache05 { protected get; init; }
    public required ResolvedEmailAddressDefinitionCache Cache06 { protected get; init; }
    public required ResolvedEventEntryDefinitionCache Cache07 { protected get; init; }
    public required ResolvedInvoiceDefinitionCache Cache08 { protected get; init; }
    public required ResolvedLinkedNameDefinitionCache Cache09 { protected get; init; }
    public required ResolvedMatterDefinitionCache Cache10 { protected get; init; }
    public required ResolvedNoteDefinitionCache Cache11 { protected get; init; }
    public required ResolvedPhoneNumberDefinitionCache Cache12 { protected get; init; }
    public required ResolvedPostalAddressDefinitionCache Cache13 { protected get; init; }
    public required ResolvedPotentialNewClientDefinitionCache Cache14 { protected get; init; }
    public required ResolvedUserContactDefinitionCache Cache15 { protected get; init; }
    public required ResolvedUserDefinitionCache Cache16 { protected get; init; }

    protected override async IAsyncEnumerable<Object?> ConvertItemAsync(ObjectDefinitionJson Input, AgentContext InputContext)
    {
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            // The definition Id is computed once, so the definition frame and every instance frame
            // below carry the same value.
            string CustomObjectDefinitionId = GetCustomObjectDefinitionId(Input.Id);

            if (Include_CustomObjectDefinition.IsEnabled())
            {
                Frame<CustomObjectDefinitionPacket> CustomObjectDefinitionFrame = new()
                {
                    Original = { Id = CustomObjectDefinitionId, Subject = Input.Name ?? $"{(Dash)Input.Id}" },
                    Source = { Content = Serialize(Input) }
                };

                // A frame is yielded only when Create returns a Frame. Any other result, null
                // included, is skipped without error.
                if (CustomObjectDefinitionFrame.Create() is Frame CreatedCustomObjectDefinitionFrame)
                {
                    yield return CreatedCustomObjectDefinitionFrame;
                }
            }

            if (Include_CustomObjectInstance.IsEnabled())
            {
                // The field list for this definition is copied to a list and passed with the
                // definition Id to the instance query.
                List<FieldDefinitionJson> fields =
                    TableFields.ByIds[Input.Id]
                        .ToList();

                // The query call is awaited once, and then its items are streamed one at a time.
                await foreach (ObjectInstanceJson Item in (await ApiClient.ObjectInstances.GetQueryAsync(Input.Id, fields)).AsItems())
                {
                    // The instance Id is aggregated from the definition's Id and the item's own
                    // Id, which ties each instance to its definition.
                    string CustomObjectInstanceId = Frame.AggregateId([$"{Input.Id}", Item.Id]);

                    Frame<CustomObjectInstancePacket> CustomObjectInstanceFrame = new()
                    {
                        Original =
                        {
                            Id = CustomObjectInstanceId,
                            Subject = Item.Name ?? $"{(Dash)Item.Id}",
                            CustomObjectDefinition = { Id = CustomObjectDefinitionId }
                        },
                        Source = { Content = Serialize(Item), View_Url = GetViewUrl(Item) }
                    };

                    if (CustomObjectInstanceFrame.Create() is Frame CreatedCustomObjectInstanceFrame)
                    {
                        yield return CreatedCustomObjectInstanceFrame;
                    }
                }
            }
        }
    }

    protected override IAsyncEnumerable<ObjectDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        // Null cache values and null Ids are dropped, and duplicates collapse in the set. For
        // example, if only Cache05 and Cache10 hold values, with Ids 7 and 12, Mapped is {7, 12}.
        HashSet<long> Mapped =
            new long?[]{
                Cache01.Value?.Id,
                Cache02.Value?.Id,
                Cache03.Value?.Id,
                Cache04.Value?.Id,
                Cache05.Value?.Id,
                Cache06.Value?.Id,
                Cache07.Value?.Id,
                Cache08.Value?.Id,
                Cache09.Value?.Id,
                Cache10.Value?.Id,
                Cache11.Value?.Id,
                Cache12.Value?.Id,
                Cache13.Value?.Id,
                Cache14.Value?.Id,
                Cache15.Value?.Id,
                Cache16.Value?.Id
            }.WhereIsNotNull()
             .ToHashSet();

        // Continuing that example, definitions 7 and 12 are excluded. The rest are sorted by Id
        // and copied to a list before being exposed as an async sequence.
        return TableNames.SafeValues
                         .Where(x => !Mapped.Contains(x.Id))
                         .OrderBy(x => x.Id)
                         .ToList()
                         .ToAsyncEnumerable();
    }
} // UnmappedEntityAgent
