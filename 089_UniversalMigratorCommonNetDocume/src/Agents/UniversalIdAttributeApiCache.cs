/*
 * Finds the non-lookup String or Text attribute that holds the universal id, by the configured
 * name if one is set and otherwise by the default names. It also builds the exception whose
 * message lists the names that would have been accepted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class UniversalIdAttributeApiCache : AttributeApiCacheBase
{
    public required Configure_CustomUniversalIdAttributeName Options { protected get; init; }

    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }

    protected override async Task<UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson? Attribute = null;

        bool CustomAttributesConfigured = Options.TryGetValue().IsNotBlank();

        bool UseDefaultAttributes = true;

        // A configured name turns off the default names, so a configured name that matches nothing
        // gives a null result.
        if (CustomAttributesConfigured)
        {
            UseDefaultAttributes = false;

            // Attribute is still null at this point; the name must match the configured value
            // exactly, with no whitespace stripping.
            Attribute ??= CabinetAttributes.Values.Where(x => !x.IsLookup() && x.GetAttributeDefinitionType() is AttributeDefinitionType.String or AttributeDefinitionType.Text).Where(x => x.Name.AsText().Equals(Options.TryGetValue())).OnlyOrDefault();
        }

        if (UseDefaultAttributes)
        {
            if (Attribute == null)
            {
                var Names = DefaultAttributeNames.UniversalId;
                // The same non-lookup String/Text filter applies, but default names are compared
                // with the attribute name passed through WithoutWhitespace.
                Attribute = CabinetAttributes.Values.Where(x => !x.IsLookup() && x.GetAttributeDefinitionType() is AttributeDefinitionType.String or AttributeDefinitionType.Text).Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name.WithoutWhitespace()))).OnlyOrDefault();
            }
        }

        return Attribute;
    }

    /// <summary>
    /// The configured name and the default universal id names are joined with commas, and blank
    /// entries are dropped. With no custom name configured, only the defaults are listed.
    /// </summary>
    protected override Exception GetMissingAttributeException()
    {
        var Names = new List<string>();
        Names.Add(Options.TryGetValue());
        Names.Add(DefaultAttributeNames.UniversalId);

        var AttributeNames = Names.WhereIsNotBlank().JoinComma();

        return new InvalidOperationException($"""
            Could not automatically determine the attribute to use for the universal id for this migration. 
            
            Please configure the attribute to use using {nameof(Configure_CustomUniversalIdAttributeName)} or add an attribute with one of the following names: 
            
            {AttributeNames}.
            """);
    }
}
