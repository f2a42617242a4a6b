/*
 * Builds a resolved linked-name definition from a raw object definition and its field list, using
 * the LinkedName entry of DefaultObjectDefinitions as the rules. One override names those rules.
 * The other copies Id and Name from the definition and fills each slot of the field set by
 * matching that slot's rule against the supplied fields.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class ResolvedLinkedNameDefinitionCache : BaseResolvedDefinitionCache<DefaultLinkedNameDefinition, ResolvedLinkedNameDefinition>
{
    /// <summary>
    /// Supplies the rule set; ResolveDefinition receives a value of this same type as Rules.
    /// </summary>
    protected override DefaultLinkedNameDefinition GetDefaultDefinition() => DefaultObjectDefinitions.LinkedName;
    
    protected override ResolvedLinkedNameDefinition ResolveDefinition
    (
        DefaultLinkedNameDefinition Rules, 
        ObjectDefinitionJson Definition, 
        IEnumerable<FieldDefinitionJson> Fields
    )
    {
        // Each of the fifteen slots is looked up on its own through FindField using the rule of
        // the same name, so a new slot here needs a matching entry in the rule field set.
        var FinalValue = new ResolvedLinkedNameDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedLinkedNameFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                Class = Fields.FindField(Rules.Fields.Class),
                Contact_Id = Fields.FindField(Rules.Fields.Contact_Id),
                Contact_Name = Fields.FindField(Rules.Fields.Contact_Name),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Matter_Id = Fields.FindField(Rules.Fields.Matter_Id),
                Matter_Name = Fields.FindField(Rules.Fields.Matter_Name),
                Name = Fields.FindField(Rules.Fields.Name),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Role = Fields.FindField(Rules.Fields.Role),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At)
            }
        };
        
        return FinalValue;
    }
}
