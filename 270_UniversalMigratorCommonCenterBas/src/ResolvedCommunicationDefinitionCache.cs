/*
 * Builds a resolved communication definition from one stored object definition and its field
 * definitions, using the default communication rules to decide which field fills each slot. The
 * class gives its generic base cache two overrides: one returns the default rules, the other turns
 * a definition and its fields into the resolved form.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class ResolvedCommunicationDefinitionCache : BaseResolvedDefinitionCache<DefaultCommunicationDefinition, ResolvedCommunicationDefinition>
{
    /// <summary>
    /// The rules come from the shared DefaultObjectDefinitions.Communication value, not from the
    /// definition being resolved.
    /// </summary>
    protected override DefaultCommunicationDefinition GetDefaultDefinition() => DefaultObjectDefinitions.Communication;
    protected override ResolvedCommunicationDefinition ResolveDefinition(DefaultCommunicationDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
    {
        // Id and Name are copied straight from Definition. Each field slot is filled by FindField
        // over Fields with the rule entry of the same name, so Subject comes from
        // Rules.Fields.Subject. A new slot therefore needs an entry in the rule set as well as a
        // line here.
        return new ResolvedCommunicationDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedCommunicationFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                BCC = Fields.FindField(Rules.Fields.BCC),
                BodyHtml = Fields.FindField(Rules.Fields.BodyHtml),
                BodyText = Fields.FindField(Rules.Fields.BodyText),
                CC = Fields.FindField(Rules.Fields.CC),
                Class = Fields.FindField(Rules.Fields.Class),
                Contact = Fields.FindField(Rules.Fields.Contact),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                DateFiled = Fields.FindField(Rules.Fields.DateFiled),
                DateReceived = Fields.FindField(Rules.Fields.DateReceived),
                DateSent = Fields.FindField(Rules.Fields.DateSent),
                Direction = Fields.FindField(Rules.Fields.Direction),
                FromAddress = Fields.FindField(Rules.Fields.FromAddress),
                FromName = Fields.FindField(Rules.Fields.FromName),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                IsMsg = Fields.FindField(Rules.Fields.IsMsg),
                Matter = Fields.FindField(Rules.Fields.Matter),
                Name = Fields.FindField(Rules.Fields.Name),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Subject = Fields.FindField(Rules.Fields.Subject),
                To = Fields.FindField(Rules.Fields.To),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At)
            }
        };
    }
}
