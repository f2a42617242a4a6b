/*
 * Resolves a raw matter object definition against the Matter rules from DefaultObjectDefinitions,
 * producing a ResolvedMatterDefinition. Through the BaseResolvedDefinitionCache overrides, one
 * method names the rule set. The other copies Id and Name from the definition and fills each of
 * eighteen field slots by matching that slot's rule against the supplied fields.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class ResolvedMatterDefinitionCache : BaseResolvedDefinitionCache<DefaultMatterDefinition, ResolvedMatterDefinition>
{
    /// <summary>
    /// Rule set for matters; the Rules parameter of ResolveDefinition has this same type.
    /// </summary>
    protected override DefaultMatterDefinition GetDefaultDefinition() => DefaultObjectDefinitions.Matter;
    
    protected override ResolvedMatterDefinition ResolveDefinition
    (
        DefaultMatterDefinition Rules, 
        ObjectDefinitionJson Definition, 
        IEnumerable<FieldDefinitionJson> Fields
    )
    {
        // Slots map one to one onto rule fields of the same name. ReferenceCode and
        // ReferenceCode_Custom are separate rules, so each is matched on its own, and neither
        // falls back to the other here.
        var FinalValue = new ResolvedMatterDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedMatterFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                Class = Fields.FindField(Rules.Fields.Class),
                ClientContact_Id = Fields.FindField(Rules.Fields.ClientContact_Id),
                Closed_At = Fields.FindField(Rules.Fields.Closed_At),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                Description = Fields.FindField(Rules.Fields.Description),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Name = Fields.FindField(Rules.Fields.Name),
                Opened_At = Fields.FindField(Rules.Fields.Opened_At),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                PracticeArea = Fields.FindField(Rules.Fields.PracticeArea),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                ReferenceCode_Custom = Fields.FindField(Rules.Fields.ReferenceCode_Custom),
                Stage = Fields.FindField(Rules.Fields.Stage),
                Subject = Fields.FindField(Rules.Fields.Subject),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At)
            }
        };
        
        return FinalValue;
    }
}
