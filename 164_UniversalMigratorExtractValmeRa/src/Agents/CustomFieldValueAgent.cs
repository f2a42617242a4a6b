/*
 * Turns each legacy custom field value into value packets, one for each parent type that passes
 * the contact or matter include filter. Each packet points to a definition id built the same way
 * as in the definition agent. Its parent id comes from the contact id, or from the matter or
 * vendor cache looked up by reference code. Packets are produced with CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using System.Linq;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ValmeRa;

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
    internal class CustomFieldValueAgent
        : Agent<CustomFieldValue, Include_Any>
    {
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        /// <summary>
        /// These caches are keyed by reference code and turn a value's ParentId into a vendor or
        /// matter id.
        /// </summary>
        public required VendorCache_ByReferenceCode Vendors { protected get; init; }
        public required ClientMatterCache_ByReferenceCode Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldValue Input, QueryExtractorInputContext InputContext)
        {
            var parentTypes = GetCustomFieldParentTypes(Input.CustomFieldParentType).ToList();
            foreach (var parentType in parentTypes)
            {
                // Unlike the definition id, the value id ignores parentType, so when several
                // parent types pass, their packets share one id.
                var valueId = GetCustomFieldValueId(Input.Id);
                if (!Include_ContactCustomFieldValue.Includes_Parent(parentType)
                    && !Include_MatterCustomFieldValue.Includes_Parent(parentType) )
                    continue;
                var definitionId = GetCustomFieldDefinitionId(parentType, Input.DefinitionId);
                // The parent id is chosen from the input's own parent type, not from the loop's
                // parentType. Any type other than Matter or Vendor is read as a contact id.
                var parentId = Input.CustomFieldParentType switch
                {
                    CustomFieldParentType.Contact => GetContactId(Input.ParentId),
                    CustomFieldParentType.Matter => GetMatterIdByReferenceCode(Matters, Input.ParentId),
                    CustomFieldParentType.Vendor => GetVendorId(Vendors, Input.ParentId),
                    _ => GetContactId(Input.ParentId),
                };
                // Inactive values are still emitted, marked Deleted rather than skipped.
                var isActive = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

                var cfvp = new Frame<CustomFieldValuePacket>();
                cfvp.Original.Status = isActive;
                cfvp.Original.Id = valueId;
                cfvp.Original.DisplayOrder = Input.DisplayOrder;
                cfvp.Original.Value = Input.Value;
                // The resolved parent id is paired with the loop's parentType.
                cfvp.Original.Parent = PolymorphicIds.From(parentId, parentType);
                cfvp.Original.CustomFieldDefinition.Id = definitionId;
                cfvp.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
                cfvp.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.Created_ByUserid));
                cfvp.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

                // Unlike the definition agent, this builds the packet through CreateIfValid.
                yield return cfvp.CreateIfValid();
            }
        }
    }
}
