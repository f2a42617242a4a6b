/*
 * Flattens each cached contact custom screen into custom field definition frames and picklist
 * preset frames. For every control in the screen's CustomControlList it derives one definition id
 * from the contact packet table name and the control's Cid. That id keys the definition frame and
 * also links each preset back to it. Definitions and presets have separate include switches, so
 * presets can be produced while definitions are disabled, and the reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
    internal class ContactCustomFieldDefinitionAgent : Agent<ContactCustomScreenJson, Include_Any>
    {
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
        public required ContactCustomScreenApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<Object> ConvertItemAsync(ContactCustomScreenJson Group, AgentContext InputContext)
        {
            // CxId serves twice: it prefixes every definition id and is the parent type of each
            // definition, which ties these fields to contacts.
            String CxId = MigrationDbContextTables.ContactPacket;

            // A null control list is treated as empty, so such a screen yields no frames.
            foreach (CustomFieldDefinitionJson? Input in Group.CustomControlList.EmptyIfNull())
            {
                // The id is computed before either switch check so that presets carry the same
                // definition id whether or not definitions are emitted.
                String Id = GetCustomFieldDefinitionId(CxId, Input.Cid);

                if (Include_ContactCustomFieldDefinition.IsEnabled())
                {
                    Frame<CustomFieldDefinitionPacket> Original = new()
                    {
                        Original =
                        {
                            Status = IsActive(Input.ActiveStatus),
                            Id = Id,
                            Kind = GetFieldType(Input.Field_Type),
                            DisplayOrder = Input.Index ?? 0,
                            Subject = Input.Label ?? DbNull.StringValue,
                            Description = Input.BindedValues?.Description ?? DbNull.StringValue,
                            Required = Input.Required,
                            Parent =
                            {
                                Type = CxId,
                            }
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    };

                    // Only a non-null result of Create is yielded.
                    if (Original.Create() is { } Frame)
                    {
                        yield return Frame;
                    }
                }

                if (Include_ContactCustomFieldPreset.IsEnabled())
                {
                    // Each picklist option becomes one preset frame, and an empty list yields
                    // none.
                    List<String> PickListOptions = Input.GetPicklistOptions();

                    foreach (String? Picklist in PickListOptions)
                    {
                        Frame<CustomFieldPresetPacket> Original = new()
                        {
                            Original =
                            {
                                Id = UniversalMigrator.Storage.Frame.AggregateId(Id, Picklist),
                                Subject = Picklist,
                                CustomFieldDefinition =
                                {
                                    Id = Id
                                }
                            }
                        };

                        if (Original.Create() is { } Frame)
                        {
                            yield return Frame;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Screens come from the cache's SafeValues, wrapped as an async sequence.
        /// </summary>
        protected override IAsyncEnumerable<ContactCustomScreenJson> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.ToAsyncEnumerable();
    }
}
