/*
 * Picks the two linked lookup attributes used as Category 1 and Category 2 from the cabinet's
 * attribute definitions and yields them in that order, and the single-attribute caches read them
 * by position. Configured names win when either is set. Otherwise the cabinet's workspace
 * organization attribute number is tried, then default names. Category 2 must be a child lookup
 * whose parent is Category 1.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

public class CategoryAttributesApiCache
    : AsyncArray<CabinetAttributeDefinitionJson>
{
    public required CabinetAttributesApiCache CabinetAttributes
    {
        protected get;
        init;
    }

    public required ScopeResolverAgentResults ResolvedCabinet
    {
        protected get;
        init;
    }

    public required Configure_CustomCategory1AttributeName Options1
    {
        protected get;
        init;
    }

    public required Configure_CustomCategory2AttributeName Options2
    {
        protected get;
        init;
    }

    // The NetDocuments API has customer defined names for attributes. This code can provide defaults if none are provided.
    protected override async IAsyncEnumerable<CabinetAttributeDefinitionJson> GetValuesAsync()
    {
        CabinetAttributeDefinitionJson? Attribute1 = null;
        CabinetAttributeDefinitionJson? Attribute2 = null;
        bool UseDefaults = true;

        // Setting either name turns off the default-name search below, so a configured name that
        // matches nothing leaves that category empty rather than falling back. Configured names
        // are compared as written, without removing whitespace.
        if (Options1.TryGetValue().IsNotBlank()
            || Options2.TryGetValue().IsNotBlank())
        {
            UseDefaults = false;

            Attribute1 = CabinetAttributes.Values
                .Where(x => x.Name!.AsText().Equals(Options1.TryGetValue())
                    && x.IsLookup()
                    && x.IsChildLookup() is false)
                .OnlyOrDefault();

            if (Attribute1 is not null)
            {
                // Category 2 is searched only under a found Category 1 and must name it as its
                // parent lookup.
                Attribute2 = CabinetAttributes.Values
                    .Where(x => x.Name!.AsText().Equals(Options2.TryGetValue())
                        && x.IsLookup()
                        && x.IsChildLookup()
                        && x.ParentLookupId() == Attribute1.Id)
                    .OnlyOrDefault();
            }
        }
        // No names are configured, check to see if the metadata has the correct extended properties so they can be automatically detected.
        else if (
            ResolvedCabinet.Value?.WsOrgAttrNum
                is long WorkspaceConfigurationOrganizationAttributeNumber)
        {
            // The attribute number is used as an id into CabinetAttributes.ById. A missing id or a
            // non-lookup attribute leaves UseDefaults true, so the name search below runs for both
            // categories.
            if (CabinetAttributes.ById.TryGetValue(
                WorkspaceConfigurationOrganizationAttributeNumber) is CabinetAttributeDefinitionJson Attribute
                && Attribute.IsLookup())
            {
                // A top-level lookup becomes Category 1 only, and UseDefaults stays true so
                // Category 2 is then sought among its children. A child lookup becomes Category 2
                // and its parent becomes Category 1, which disables defaults. If that parent id is
                // not found, both categories fall back to defaults.
                if (!Attribute.IsChildLookup())
                {
                    Attribute1 = Attribute;
                }
                else if (CabinetAttributes.ById.TryGetValue(Attribute.ParentLookupId()) is CabinetAttributeDefinitionJson ParentLookup)
                {
                    UseDefaults = false;
                    Attribute1 = ParentLookup;
                    Attribute2 = Attribute;
                }
            }
        }

        if (UseDefaults)
        {
            if (Attribute1 is null)
            {
                var Names = DefaultAttributeNames.DocumentType1;

                // Default names are compared with the attribute name after its whitespace is
                // removed, so a name containing spaces can match a default written without them.
                Attribute1 = CabinetAttributes.Values
                    .Where(x => x.IsLookup() && x.IsChildLookup() is false)
                    .Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name!.WithoutWhitespace())))
                    .OnlyOrDefault();
            }

            if (Attribute1 is not null 
                && Attribute2 is null)
            {
                var Names = DefaultAttributeNames.DocumentType2;

                if (Attribute2 is null)
                {
                    // This is reached both when the defaults found Category 1 and when the
                    // workspace attribute supplied it.
                    Attribute2 = CabinetAttributes.Values
                        .Where(x => x.IsLookup() && x.IsChildLookup()
                            && x.ParentLookupId() == Attribute1.Id)
                        .Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name!.WithoutWhitespace())))
                        .OnlyOrDefault();
                }

                // Both orgs attributes are linked
                if (Attribute2 is null)
                {
                    // As a last resort, names are ignored and a child lookup of Category 1 is
                    // taken on the parent link alone.
                    Attribute2 = CabinetAttributes.Values
                        .Where(x => x.IsLookup() && x.IsChildLookup()
                            && x.ParentLookupId() == Attribute1.Id)
                        .OnlyOrDefault();
                }
            }
        }

        // Because of this order, position 0 is always Category 1, and position 1 exists only when
        // both were found.
        if (Attribute1 is not null)
        {
            yield return Attribute1;

            if (Attribute1 is not null
                && Attribute2 is not null)
            {
                yield return Attribute2;
            }
        }
    }
}
