/*
 * Builds a resolved email address definition from the default email address rules, an object
 * definition and its field list, in the same way as the contact cache. Its field set adds
 * AlternateKey, Description and EmailAddress, and has no person-name slots.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ResolvedEmailAddressDefinitionCache : BaseResolvedDefinitionCache<DefaultEmailAddressDefinition, ResolvedEmailAddressDefinition>
    {
        /// <summary>
        /// Supplies DefaultObjectDefinitions.EmailAddress, which has the same type that
        /// ResolveDefinition receives as Rules.
        /// </summary>
        protected override DefaultEmailAddressDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.EmailAddress;
        }

        /// <summary>
        /// Id and Name are taken from Definition. Each of the thirteen slots is resolved
        /// independently by a FindField lookup against Fields, keyed by the corresponding rule. A
        /// new rule needs its own assignment here to be filled.
        /// </summary>
        protected override ResolvedEmailAddressDefinition ResolveDefinition(DefaultEmailAddressDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
        {
            ResolvedEmailAddressDefinition result = new ResolvedEmailAddressDefinition
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedEmailAddressFieldSet
                {
                    ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                    AlternateKey = Fields.FindField(Rules.Fields.AlternateKey),
                    Class = Fields.FindField(Rules.Fields.Class),
                    Created_At = Fields.FindField(Rules.Fields.Created_At),
                    Created_By = Fields.FindField(Rules.Fields.Created_By),
                    Description = Fields.FindField(Rules.Fields.Description),
                    ImportId = Fields.FindField(Rules.Fields.ImportId),
                    Name = Fields.FindField(Rules.Fields.Name),
                    Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                    ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                    Type = Fields.FindField(Rules.Fields.Type),
                    Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                    EmailAddress = Fields.FindField(Rules.Fields.EmailAddress)
                }
            };
            // The resolved object is built into a local and returned unchanged.
            return result;
        }
    }
}
