/*
 * Builds a resolved contact definition by pairing each field rule in the default contact rules
 * with a matching entry in a supplied list of field definitions. The two overrides plug into the
 * generic base cache. One supplies the contact rule set. The other turns a rule set, an object
 * definition and that object's fields into the resolved form.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ResolvedContactDefinitionCache : BaseResolvedDefinitionCache<DefaultContactDefinition, ResolvedContactDefinition>
    {
        /// <summary>
        /// Supplies the rule set from DefaultObjectDefinitions.Contact, which has the same type
        /// that ResolveDefinition receives as Rules.
        /// </summary>
        protected override DefaultContactDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.Contact;
        }

        /// <summary>
        /// Id and Name are copied straight from Definition. Each of the nineteen field slots is
        /// then filled by its own FindField lookup in Fields, keyed by the matching rule. No slot
        /// reads another, so the order of assignments does not matter. A field added to the contact
        /// rules is not filled here unless a matching assignment is added.
        /// </summary>
        protected override ResolvedContactDefinition ResolveDefinition(DefaultContactDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
        {
            return new ResolvedContactDefinition
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedContactFieldSet
                {
                    ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                    Class = Fields.FindField(Rules.Fields.Class),
                    Company_Id = Fields.FindField(Rules.Fields.Company_Id),
                    Created_At = Fields.FindField(Rules.Fields.Created_At),
                    Created_By = Fields.FindField(Rules.Fields.Created_By),
                    DateOfBirth = Fields.FindField(Rules.Fields.DateOfBirth),
                    ImportId = Fields.FindField(Rules.Fields.ImportId),
                    Name = Fields.FindField(Rules.Fields.Name),
                    Name_First = Fields.FindField(Rules.Fields.Name_First),
                    Name_Last = Fields.FindField(Rules.Fields.Name_Last),
                    Name_Middle = Fields.FindField(Rules.Fields.Name_Middle),
                    Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                    Prefix = Fields.FindField(Rules.Fields.Prefix),
                    ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                    SocialSecurityNumber = Fields.FindField(Rules.Fields.SocialSecurityNumber),
                    Status = Fields.FindField(Rules.Fields.Status),
                    Suffix = Fields.FindField(Rules.Fields.Suffix),
                    Type = Fields.FindField(Rules.Fields.Type),
                    Updated_At = Fields.FindField(Rules.Fields.Updated_At)
                }
            };
        }
    }
}
