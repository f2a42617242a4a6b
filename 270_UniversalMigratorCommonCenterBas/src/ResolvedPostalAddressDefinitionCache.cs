/*
 * Builds a resolved postal-address definition by pairing a set of default field rules with a
 * fetched object definition and its field list. The two overrides are the hooks this class
 * supplies to the generic base cache: one provides the default rules, the other maps those rules
 * onto the actual definition and its fields.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class ResolvedPostalAddressDefinitionCache : BaseResolvedDefinitionCache<DefaultPostalAddressDefinition, ResolvedPostalAddressDefinition>
{
    /// <summary>
    /// Supplies the shared default postal-address rules, whose field entries say what
    /// ResolveDefinition looks up.
    /// </summary>
    protected override DefaultPostalAddressDefinition GetDefaultDefinition()
        => DefaultObjectDefinitions.PostalAddress;

    /// <summary>
    /// Id and Name are copied from Definition. Each of the nineteen field slots is filled by
    /// passing its matching rule entry to FindField over Fields. A new slot in the field set
    /// therefore needs its own rule entry and its own lookup line here.
    /// </summary>
    protected override ResolvedPostalAddressDefinition ResolveDefinition(DefaultPostalAddressDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
    {
        return new ResolvedPostalAddressDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedPostalAddressFieldSet
            {
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                Address1 = Fields.FindField(Rules.Fields.Address1),
                Address2 = Fields.FindField(Rules.Fields.Address2),
                Address3 = Fields.FindField(Rules.Fields.Address3),
                AlternateKey = Fields.FindField(Rules.Fields.AlternateKey),
                City = Fields.FindField(Rules.Fields.City),
                Class = Fields.FindField(Rules.Fields.Class),
                Country = Fields.FindField(Rules.Fields.Country),
                County = Fields.FindField(Rules.Fields.County),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Name = Fields.FindField(Rules.Fields.Name),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                PostalCode = Fields.FindField(Rules.Fields.PostalCode),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Region = Fields.FindField(Rules.Fields.Region),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At),
            }
        };
    }
}
