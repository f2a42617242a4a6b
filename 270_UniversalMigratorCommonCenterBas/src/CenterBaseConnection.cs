/*
 * Builds typed, resolved definitions for two object kinds, potential new clients and user
 * contacts, by pairing built-in default rules with an object definition and its field list read as
 * JSON. Each cache class overrides two hooks of BaseResolvedDefinitionCache. One returns the
 * default rules from DefaultObjectDefinitions. The other copies the definition's Id and Name and
 * looks up every rule field in the supplied field list with FindField. The two classes differ only
 * in their rules object and the set of fields they resolve.
 */
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// Resolves the potential-new-client object, whose field set has twenty-one slots, including
/// contact, matter and personal details such as date of birth.
/// </summary>
public class ResolvedPotentialNewClientDefinitionCache
    : BaseResolvedDefinitionCache<
        DefaultPotentialNewClientDefinition,
        ResolvedPotentialNewClientDefinition
    >
{
    /// <summary>
    /// Returns the shared built-in potential-new-client rules held by DefaultObjectDefinitions.
    /// </summary>
    protected override DefaultPotentialNewClientDefinition GetDefaultDefinition() =>
        DefaultObjectDefinitions.PotentialNewClient;

    /// <summary>
    /// Id and Name come straight from the definition, and each of the twenty-one field slots is
    /// filled by searching Fields for the matching rule field, so the resolved set mirrors
    /// Rules.Fields one to one; a field added to the rules also needs a matching line here.
    /// </summary>
    protected override ResolvedPotentialNewClientDefinition ResolveDefinition(
        DefaultPotentialNewClientDefinition Rules,
        ObjectDefinitionJson Definition,
        IEnumerable<FieldDefinitionJson> Fields
    ) =>
        new ResolvedPotentialNewClientDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedPotentialNewClientFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                Class = Fields.FindField(Rules.Fields.Class),
                Contact = Fields.FindField(Rules.Fields.Contact),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                DateOfBirth = Fields.FindField(Rules.Fields.DateOfBirth),
                Description = Fields.FindField(Rules.Fields.Description),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Matter = Fields.FindField(Rules.Fields.Matter),
                Name = Fields.FindField(Rules.Fields.Name),
                Name_First = Fields.FindField(Rules.Fields.Name_First),
                Name_Last = Fields.FindField(Rules.Fields.Name_Last),
                Name_Middle = Fields.FindField(Rules.Fields.Name_Middle),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                PracticeArea = Fields.FindField(Rules.Fields.PracticeArea),
                Prefix = Fields.FindField(Rules.Fields.Prefix),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                SocialSecurityNumber = Fields.FindField(Rules.Fields.SocialSecurityNumber),
                Status = Fields.FindField(Rules.Fields.Status),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At),
            },
        };
}

/// <summary>
/// Same pattern for user contacts, with a smaller set of ten fields and no contact, matter or
/// personal-detail fields.
/// </summary>
public class ResolvedUserContactDefinitionCache
    : BaseResolvedDefinitionCache<DefaultUserContactDefinition, ResolvedUserContactDefinition>
{
    protected override DefaultUserContactDefinition GetDefaultDefinition() =>
        DefaultObjectDefinitions.UserContact;

    /// <summary>
    /// Fields is searched once per rule field, ten lookups in all, and a rule field missing from
    /// the list is left to FindField to handle.
    /// </summary>
    protected override ResolvedUserContactDefinition ResolveDefinition(
        DefaultUserContactDefinition Rules,
        ObjectDefinitionJson Definition,
        IEnumerable<FieldDefinitionJson> Fields
    ) =>
        new ResolvedUserContactDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedUserContactFieldSet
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
            },
        };
}
