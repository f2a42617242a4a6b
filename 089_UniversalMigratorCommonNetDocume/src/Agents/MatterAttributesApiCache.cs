/*
 * Picks the matter lookup attribute and its parent contact lookup attribute from the cabinet's
 * attribute definitions, yielding nothing, the matter alone, or the matter followed by the
 * contact. Three sources are tried in priority order: the configured custom names, the cabinet's
 * WsAttrNum attribute, and the default name lists. Configuring either custom name turns off both
 * fallbacks, so a custom name that matches nothing yields no attributes rather than the defaults.
 * The contact is always looked for only among the attribute whose id is the matter's
 * ParentLookupId.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class MatterAttributesApiCache : AsyncArray<UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson>
{
    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }
    public required ScopeResolverAgentResults ResolvedCabinet { protected get; init; }
    public required Configure_CustomMatterAttributeName CustomMatterAttributeName { protected get; init; }
    public required Configure_CustomContactAttributeName CustomContactAttributeName { protected get; init; }

    protected override async IAsyncEnumerable<UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson> GetValuesAsync()
    {
        UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson? MatterAttribute = null;

        UniversalMigrator.Connectivity.NetDocuments.CabinetAttributeDefinitionJson? ContactAttribute = null;

        // A non-blank custom contact name alone still takes this path, but the matter is then
        // searched with the matter name, and the contact search runs only if the matter is found.
        bool CustomAttributesConfigured = CustomMatterAttributeName.TryGetValue().IsNotBlank() || CustomContactAttributeName.TryGetValue().IsNotBlank();

        bool UseCabinetAttribute = true;

        bool UseDefaultAttributes = true;

        if (CustomAttributesConfigured)
        {
            UseCabinetAttribute = false;
            UseDefaultAttributes = false;

            MatterAttribute = CabinetAttributes.Values.Where(x => x.Name.AsText().Equals(CustomMatterAttributeName.TryGetValue()) && x.IsLookup()).OnlyOrDefault();

            // The contact must be the matter's parent lookup and also carry the configured contact
            // name; otherwise it stays null and only the matter is yielded.
            if (MatterAttribute != null)
                ContactAttribute = CabinetAttributes.Values.Where(x => MatterAttribute.ParentLookupId() == x.Id).Where(x => x.Name.AsText().Equals(CustomContactAttributeName.TryGetValue()) && x.IsLookup()).OnlyOrDefault();
        }

        if (UseCabinetAttribute)
        {
            // Applies only when the resolved cabinet has a WsAttrNum, that id is among the
            // cabinet's attributes, and that attribute is a lookup.
            if (ResolvedCabinet.Value?.WsAttrNum is long WsAttrNum && CabinetAttributes.ById.TryGetValue(WsAttrNum, out var cabinetAttribute) && cabinetAttribute.IsLookup())
            {
                if (!cabinetAttribute.IsChildLookup())
                {
                    // MatterAttribute is still null here, because it is only set on the
                    // custom-name path, which turns this branch off.
                    MatterAttribute ??= cabinetAttribute;
                }
                else
                {
                    // A child lookup is taken as the matter and its parent as the contact; if the
                    // parent id is not among the cabinet's attributes, nothing is set and the
                    // default search still runs.
                    var p = CabinetAttributes.ById.TryGetValue(cabinetAttribute.ParentLookupId());

                    if (p != null)
                    {
                        UseDefaultAttributes = false;
                        MatterAttribute = cabinetAttribute;
                        ContactAttribute = p;
                    }
                }
            }
        }

        // Runs when no custom names are set and the cabinet attribute did not supply both
        // attributes. If it supplied only a top-level matter, only the contact is searched here.
        if (UseDefaultAttributes)
        {
            if (MatterAttribute == null)
            {
                var Names = DefaultAttributeNames.Matter;
                // Each default name is compared against the attribute name passed through
                // WithoutWhitespace, and only lookup attributes are considered.
                MatterAttribute = CabinetAttributes.Values.Where(x => x.IsLookup()).Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name.WithoutWhitespace()))).OnlyOrDefault();
            }

            if (MatterAttribute != null && ContactAttribute == null)
            {
                var Names = DefaultAttributeNames.Contact;

                if (ContactAttribute == null)
                    ContactAttribute = CabinetAttributes.Values.Where(x => MatterAttribute.ParentLookupId() == x.Id).Where(x => x.IsLookup()).Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name.WithoutWhitespace()))).OnlyOrDefault();

                // Last resort: the matter's parent lookup is accepted whatever its name.
                if (ContactAttribute == null)
                    ContactAttribute = CabinetAttributes.Values.Where(x => MatterAttribute.ParentLookupId() == x.Id).Where(x => x.IsLookup()).OnlyOrDefault();
            }
        }

        // The matter is yielded first, so a consumer can rely on position: index 0 is the matter
        // and index 1, if present, is the contact.
        if (MatterAttribute != null)
        {
            yield return MatterAttribute;

            if (ContactAttribute != null)
                yield return ContactAttribute;
        }
    }
}
