using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments.Models;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeResolverExtensions
{
    /// <summary>
    /// Find a client attribute: the provided names or ids (within the optional cabinet) first,
    /// then the client attributes by cabinet, then the default client names.
    /// </summary>
    public static AttributeDefinitionJson? FindClientAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        // The defaults are the client attributes found per cabinet. The lambda defers reading them
        // until FindAttribute actually falls back to defaults.
        return FindLookupAttribute(This, ProvidedNames, () => This.ClientAttributesByCabinet.Values, AttributeNames.ClientList, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Find a matter attribute.
    /// </summary>
    public static AttributeDefinitionJson? FindMatterAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        return FindLookupAttribute(This, ProvidedNames, () => This.MatterAttributesByCabinet.Values, AttributeNames.MatterList, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Find a category attribute.
    /// </summary>
    public static AttributeDefinitionJson? FindCategoryAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        return FindLookupAttribute(This, ProvidedNames, () => This.CategoryAttributesByCabinet.Values, AttributeNames.CategoryList, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Find a legacy-id attribute.
    /// </summary>
    public static AttributeDefinitionJson? FindLegacyIdAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        // For legacy ids, every text attribute counts as a default value, so the default-value
        // step returns the first of them that is also a candidate.
        return FindTextAttribute(This, ProvidedNames, () => This.TextAttributes, AttributeNames.LegacyIdList, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Attribute finder over the text attributes.
    /// </summary>
    public static AttributeDefinitionJson? FindTextAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        return FindAttribute(This, This.TextAttributes, ProvidedNames, DefaultValues, DefaultNames, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Attribute finder over the lookup attributes.
    /// </summary>
    public static AttributeDefinitionJson? FindLookupAttribute(this AttributeResolver This, ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        return FindAttribute(This, This.LookupAttributes, ProvidedNames, DefaultValues, DefaultNames, CabinetId, OnEmptyUseDefaults);
    }

    /// <summary>
    /// Core attribute finder. The candidates are the given attributes, or those of the cabinet
    /// when one is given. If names are provided, the first candidate matching a name or id
    /// is returned. Otherwise, when defaults are allowed: (1) the first default value among the
    /// candidates, then (2) the first candidate with one of the default names.
    /// </summary>
    public static AttributeDefinitionJson? FindAttribute(this AttributeResolver This, ImmutableList<AttributeDefinitionJson> AllAttributes, ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null, bool OnEmptyUseDefaults = true)
    {
        AttributeDefinitionJson? R = null;
        var MyAttributes = AllAttributes;
        // When a cabinet is given, that cabinet's attributes replace AllAttributes as the candidates.
        // From then on, only the membership filters against AllAttributes narrow the kind.
        if (CabinetId is not null)
        {
            var Key = CabinetId;
            var Value = This.CabinetsById.TryGetValue(Key) ?? null;
            // An unknown cabinet id, or a cabinet with no entry here, leaves an empty candidate
            // list, so every branch below returns null.
            var Values = This.AttributesByCabinet.TryGetValue(Value) ?? [];
            MyAttributes = Values;
        }
        // Provided names take precedence. If any are given but none match, the defaults are not
        // tried and the result is null, even when OnEmptyUseDefaults is true.
        if (ProvidedNames is not null && ProvidedNames.IsEmpty is false)
        {
            // Both sides are trimmed, and each provided string may match either the name or the
            // id's text. For example, " 42 " matches an attribute whose Id is 42, and "Client "
            // matches one named "Client".
            R = MyAttributes.Where(x => AllAttributes.Contains(x)).Where(x => ProvidedNames.Any(y => y.Trim().AsText().Equals(x.Name.Trim())) || ProvidedNames.Any(y => y.Trim().AsText().Equals(x.Id.ToString().Trim()))).FirstOrDefault();
        }
        else if (OnEmptyUseDefaults is true)
        {
            // The first hit follows the order of DefaultValues, not the order of the candidates.
            // Containment uses AttributeDefinitionJson equality.
            R = DefaultValues().Where(x => AllAttributes.Contains(x)).Where(x => MyAttributes.Contains(x)).FirstOrDefault();
            if (R is null)
            {
                // Unlike provided names, neither the default names nor the attribute names are
                // trimmed here, so surrounding whitespace prevents a match.
                R = MyAttributes.Where(x => AllAttributes.Contains(x)).Where(x => DefaultNames.Any(y => y.AsText().Equals(x.Name))).FirstOrDefault();
            }
        }
        return R;
    }
}
