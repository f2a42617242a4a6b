/*
 * Produces one value packet for each custom field value on each cached person. Each raw value is
 * resolved against the cached definitions, and the packet is tied to both its contact and its
 * field definition.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class PersonCustomFieldValueAgent
    : Agent<PersonListJson, Include_ContactCustomFieldValue>
{
    public required Common.PracticePanther.Unofficial.Agents.PersonListApiCache Cache { protected get; init; }
    public required Common.PracticePanther.Unofficial.Agents.PersonCustomFieldDefinitionListApiCache Definitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonListJson Input, QueryExtractorInputContext InputContext)
    {
        // A person with a null value list yields nothing instead of throwing.
        foreach (var tCustomFieldValue in Input.CustomFieldValues.EmptyIfNull())
        {
            // The definition lookup lets AgentHelpers interpret the raw value according to the
            // field's definition.
            string? tValue = AgentHelpers.GetCustomFieldValue(Definitions.ById, tCustomFieldValue);

            yield return new Frame<CustomFieldValuePacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(Input.Guid, tCustomFieldValue.CustomFieldGuid),
                    Value = tValue,
                    Parent = PolymorphicIds.FromContact(Input.Guid),
                    CustomFieldDefinition =
                    {
                        Id = tCustomFieldValue.CustomFieldGuid,
                    },
                },
            }
            .CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<PersonListJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
