/*
 * Turns each legacy custom field definition into one definition packet per parent type it maps to,
 * skipping any parent type that neither the contact nor the matter include filter accepts. Packets
 * are streamed back asynchronously. Created and updated times are moved into the target time zone,
 * and the creator is resolved to a user id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using System;
using System.Linq;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ValmeRa;

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
    internal class CustomFieldDefinitionAgent
        : Agent<CustomFieldDefinition, Include_Any>
    {
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
        {
            // The parent types are materialised once, so the loop runs over a fixed list.
            var parentTypes = GetCustomFieldParentTypes(Input.CustomFieldParentType).ToList();
            foreach (var parentType in parentTypes)
            {
                // The id combines the parent type with the source id, so one source definition
                // yields a distinct packet for each accepted parent type.
                var defId = GetCustomFieldDefinitionId(parentType, Input.Id);
                if (!Include_ContactCustomFieldDefinition.Includes_Parent(parentType)
                    && !Include_MatterCustomFieldDefinition.Includes_Parent(parentType))
                    continue;

                var cfdp = new Frame<CustomFieldDefinitionPacket>();
                cfdp.Original.Id = defId;
                // Every definition is emitted as a single-line text field; nothing in the input
                // changes the kind.
                cfdp.Original.Kind = CustomFieldDefinitionPacketKind.TextLine;
                cfdp.Original.ReferenceCode = Input.ReferenceCode;
                cfdp.Original.Subject = Input.Subject;
                cfdp.Original.Parent.Type = parentType;
                cfdp.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
                cfdp.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.Created_ByUserid));
                cfdp.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

                // One packet is yielded for each parent type that passed the include filters.
                yield return cfdp.Create();
            }
        }
    }
}
