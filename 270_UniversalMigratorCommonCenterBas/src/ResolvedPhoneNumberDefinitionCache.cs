/*
 * Builds a ResolvedPhoneNumberDefinition from a phone number object definition and its field list,
 * using the default phone number rules to pick each field. The pattern matches the note cache, but
 * the rule set is different: it has no contact, matter or user fields and adds alternate key,
 * country, extension, phone and value fields.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ResolvedPhoneNumberDefinitionCache : BaseResolvedDefinitionCache<
        DefaultPhoneNumberDefinition,
        ResolvedPhoneNumberDefinition>
    {
        /// <summary>
        /// Supplies the default phone number rules, which have the same type that ResolveDefinition
        /// takes as Rules.
        /// </summary>
        protected override DefaultPhoneNumberDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.PhoneNumber;
        }

        /// <summary>
        /// Id and Name come directly from Definition. Each of the sixteen fields is resolved by
        /// handing the matching rule in Rules.Fields to FindField over the same Fields sequence, so
        /// a missing field affects only its own entry.
        /// </summary>
        protected override ResolvedPhoneNumberDefinition ResolveDefinition(
        DefaultPhoneNumberDefinition Rules,
        ObjectDefinitionJson Definition,
        IEnumerable<FieldDefinitionJson> Fields)
        {
            // Any property added to ResolvedPhoneNumberFieldSet also needs its own FindField line
            // here; otherwise it stays unset.
            return new ResolvedPhoneNumberDefinition()
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedPhoneNumberFieldSet()
                {
                    ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                    Class = Fields.FindField(Rules.Fields.Class),
                    Created_At = Fields.FindField(Rules.Fields.Created_At),
                    Created_By = Fields.FindField(Rules.Fields.Created_By),
                    ImportId = Fields.FindField(Rules.Fields.ImportId),
                    Name = Fields.FindField(Rules.Fields.Name),
                    Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                    ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                    Type = Fields.FindField(Rules.Fields.Type),
                    Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                    AlternateKey = Fields.FindField(Rules.Fields.AlternateKey),
                    Country = Fields.FindField(Rules.Fields.Country),
                    Description = Fields.FindField(Rules.Fields.Description),
                    Extension = Fields.FindField(Rules.Fields.Extension),
                    Phone = Fields.FindField(Rules.Fields.Phone),
                    Value = Fields.FindField(Rules.Fields.Value)
                }
            };
        }
    }
}
