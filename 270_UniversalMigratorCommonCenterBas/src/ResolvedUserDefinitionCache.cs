using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// Resolves raw user object definitions (<see cref="FieldDefinitionJson">field</see> and
/// <see cref="OptionDefinitionJson">option</see> slots) against
/// <see cref="DefaultObjectDefinitions.User"/> fallback rules, producing a
/// <see cref="ResolvedUserDefinition"/> where each property is either a concrete definition or <c>null</c>
/// when no rule matched.
/// </summary>
public class ResolvedUserDefinitionCache : BaseResolvedDefinitionCache<DefaultUserDefinition, ResolvedUserDefinition>
{
    /// <inheritdoc />
    protected override DefaultUserDefinition GetDefaultDefinition() => DefaultObjectDefinitions.User;

    /// <inheritdoc />
    protected override ResolvedUserDefinition ResolveDefinition(
        DefaultUserDefinition Rules,
        ObjectDefinitionJson Definition,
        IEnumerable<FieldDefinitionJson> Fields) =>
        new ResolvedUserDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedUserFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                Class = Fields.FindField(Rules.Fields.Class),
                CellPhone = Fields.FindField(Rules.Fields.CellPhone),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                DefaultRate = Fields.FindField(Rules.Fields.DefaultRate),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Name = Fields.FindField(Rules.Fields.Name),
                Name_First = Fields.FindField(Rules.Fields.Name_First),
                Name_Full = Fields.FindField(Rules.Fields.Name_Full),
                Name_Last = Fields.FindField(Rules.Fields.Name_Last),
                Name_Middle = Fields.FindField(Rules.Fields.Name_Middle),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                WorkEmail = Fields.FindField(Rules.Fields.WorkEmail),
                WorkPhone = Fields.FindField(Rules.Fields.WorkPhone)
            }
        };
}
