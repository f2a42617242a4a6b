/*
 * Holds one repository's cabinets and attribute definitions as immutable lists and dictionaries,
 * grouped by cabinet, by numeric id and by kind (text, lookup, client, matter, category). Every
 * member is set through init properties. The parameterless constructor starts every collection
 * empty and the repository id as an empty string, so a fresh instance has no null members.
 * Equality, hashing, ToString and PrintMembers are written out by hand over the same ordered set
 * of properties. Any property added here must also be added to both constructors, PrintMembers,
 * GetHashCode and Equals.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.NetDocuments.Models;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Cabinets and attribute definitions of a repository, indexed by cabinet, by id and by kind
/// (text, lookup, client, matter, category).
/// </summary>
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public record AttributeResolver : DisplayRecord
{
    /// <summary>
    /// Shown as the Id part of the debugger display.
    /// </summary>
    public string RepositoryId { get; init; }
    public ImmutableList<CabinetJson> Cabinets { get; init; }
    /// <summary>
    /// The cabinet finder resolves a cabinet id through this map, then uses the cabinet it gets as
    /// the key into AttributesByCabinet. Both maps must therefore hold cabinet objects that compare
    /// equal, or cabinet-scoped searches find nothing.
    /// </summary>
    public ImmutableDictionary<string, CabinetJson> CabinetsById { get; init; }
    /// <summary>
    /// Per-cabinet candidate lists. FindAttribute still keeps only entries that also appear in the
    /// kind list it was given, so a definition listed here but missing from TextAttributes or
    /// LookupAttributes is never returned.
    /// </summary>
    public ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinet { get; init; }
    public ImmutableList<AttributeDefinitionJson> Attributes { get; init; }
    public ImmutableDictionary<long, AttributeDefinitionJson> AttributesById { get; init; }
    /// <summary>
    /// Text attributes serve two roles in the legacy-id search: they are the kind filter and they
    /// are the default candidates.
    /// </summary>
    public ImmutableList<AttributeDefinitionJson> TextAttributes { get; init; }
    public ImmutableDictionary<long, AttributeDefinitionJson> TextAttributesById { get; init; }
    public ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinet { get; init; }
    /// <summary>
    /// Lookup attributes are the kind filter for the client, matter and category searches.
    /// </summary>
    public ImmutableList<AttributeDefinitionJson> LookupAttributes { get; init; }
    public ImmutableDictionary<long, AttributeDefinitionJson> LookupAttributesById { get; init; }
    public ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet { get; init; }
    /// <summary>
    /// Holds one long per lookup definition. The definition object is the key, so lookups depend on
    /// AttributeDefinitionJson equality.
    /// </summary>
    public ImmutableDictionary<AttributeDefinitionJson, long> LookupAttributesByLevel { get; init; }
    public ImmutableList<AttributeDefinitionJson> ClientAttributes { get; init; }
    public ImmutableList<AttributeDefinitionJson> MatterAttributes { get; init; }
    public ImmutableList<AttributeDefinitionJson> CategoryAttributes { get; init; }
    /// <summary>
    /// Holds one definition per cabinet, unlike the list maps. The Values of this map and its
    /// matter and category siblings are the default candidates. Dictionary enumeration order is not
    /// defined, so when several cabinets qualify, which default is found first is not fixed.
    /// </summary>
    public ImmutableDictionary<CabinetJson, AttributeDefinitionJson> ClientAttributesByCabinet { get; init; }
    public ImmutableDictionary<CabinetJson, AttributeDefinitionJson> MatterAttributesByCabinet { get; init; }
    public ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CategoryAttributesByCabinet { get; init; }

    /// <summary>
    /// Builder Pattern
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the repository id as the identifier and the ids of all cabinets as data, on top of
        // whatever the base record contributes. With two cabinets "A" and "B", both ids appear
        // alongside RepositoryId.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(RepositoryId)
            .Data.Add(Cabinets.Select(x => x.Id))
            ;
    }

    public override string ToString()
    {
        StringBuilder R = new();
        R.Append($"{nameof(AttributeResolver)} {{");
        // PrintMembers here always returns true, so the space is always written. The result reads
        // "AttributeResolver { RepositoryId = ..., ... }".
        if (PrintMembers(R))
        {
            R.Append(' ');
        }
        R.Append('}');
        return R.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base record printed something, which avoids a
        // leading "; " when it prints nothing.
        if (base.PrintMembers(builder))
        {
            builder.Append("; ");
        }
        // Properties are printed in declaration order, separated by ", ", and the last one has no
        // trailing separator. The collections go through StringBuilder.Append(object), which
        // prints whatever their ToString returns rather than listing their elements.
        builder.Append($"{nameof(RepositoryId)} = "); builder.Append(RepositoryId); builder.Append(", ");
        builder.Append($"{nameof(Cabinets)} = "); builder.Append(Cabinets); builder.Append(", ");
        builder.Append($"{nameof(CabinetsById)} = "); builder.Append(CabinetsById); builder.Append(", ");
        builder.Append($"{nameof(AttributesByCabinet)} = "); builder.Append(AttributesByCabinet); builder.Append(", ");
        builder.Append($"{nameof(Attributes)} = "); builder.Append(Attributes); builder.Append(", ");
        builder.Append($"{nameof(AttributesById)} = "); builder.Append(AttributesById); builder.Append(", ");
        builder.Append($"{nameof(TextAttributes)} = "); builder.Append(TextAttributes); builder.Append(", ");
        builder.Append($"{nameof(TextAttributesById)} = "); builder.Append(TextAttributesById); builder.Append(", ");
        builder.Append($"{nameof(TextAttributesByCabinet)} = "); builder.Append(TextAttributesByCabinet); builder.Append(", ");
        builder.Append($"{nameof(LookupAttributes)} = "); builder.Append(LookupAttributes); builder.Append(", ");
        builder.Append($"{nameof(LookupAttributesById)} = "); builder.Append(LookupAttributesById); builder.Append(", ");
        builder.Append($"{nameof(LookupAttributesByCabinet)} = "); builder.Append(LookupAttributesByCabinet); builder.Append(", ");
        builder.Append($"{nameof(LookupAttributesByLevel)} = "); builder.Append(LookupAttributesByLevel); builder.Append(", ");
        builder.Append($"{nameof(ClientAttributes)} = "); builder.Append(ClientAttributes); builder.Append(", ");
        builder.Append($"{nameof(MatterAttributes)} = "); builder.Append(MatterAttributes); builder.Append(", ");
        builder.Append($"{nameof(CategoryAttributes)} = "); builder.Append(CategoryAttributes); builder.Append(", ");
        builder.Append($"{nameof(ClientAttributesByCabinet)} = "); builder.Append(ClientAttributesByCabinet); builder.Append(", ");
        builder.Append($"{nameof(MatterAttributesByCabinet)} = "); builder.Append(MatterAttributesByCabinet); builder.Append(", ");
        builder.Append($"{nameof(CategoryAttributesByCabinet)} = "); builder.Append(CategoryAttributesByCabinet);
        // Returns true unconditionally, because this record always writes members. Derived records
        // calling this method will therefore always add their "; " separator.
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash, then, for each property in declaration order, multiplies the
        // running value by -1521134295 and adds that property's hash. Overflow wraps silently in
        // the default unchecked context. The immutable collections use the default comparer, so
        // they hash by reference: two resolvers built separately with equal contents usually hash
        // differently.
        return ((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RepositoryId)) * -1521134295 + EqualityComparer<ImmutableList<CabinetJson>>.Default.GetHashCode(Cabinets)) * -1521134295 + EqualityComparer<ImmutableDictionary<string, CabinetJson>>.Default.GetHashCode(CabinetsById)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.GetHashCode(AttributesByCabinet)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(Attributes)) * -1521134295 + EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.GetHashCode(AttributesById)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(TextAttributes)) * -1521134295 + EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.GetHashCode(TextAttributesById)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.GetHashCode(TextAttributesByCabinet)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(LookupAttributes)) * -1521134295 + EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.GetHashCode(LookupAttributesById)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.GetHashCode(LookupAttributesByCabinet)) * -1521134295 + EqualityComparer<ImmutableDictionary<AttributeDefinitionJson, long>>.Default.GetHashCode(LookupAttributesByLevel)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(ClientAttributes)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(MatterAttributes)) * -1521134295 + EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.GetHashCode(CategoryAttributes)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.GetHashCode(ClientAttributesByCabinet)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.GetHashCode(MatterAttributesByCabinet)) * -1521134295 + EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.GetHashCode(CategoryAttributesByCabinet);
    }

    public virtual bool Equals(AttributeResolver? other)
    {
        // Returns true at once for the same instance. Otherwise the base must be equal, and then
        // every property is compared in the same order used for hashing, stopping at the first
        // mismatch. Collections compare by reference, so two resolvers are equal only if they
        // share the very same collection objects, which is what copies made with a with-expression
        // do.
        return ReferenceEquals(this, other) || base.Equals(other as DisplayRecord) && EqualityComparer<string>.Default.Equals(RepositoryId, other.RepositoryId) && EqualityComparer<ImmutableList<CabinetJson>>.Default.Equals(Cabinets, other.Cabinets) && EqualityComparer<ImmutableDictionary<string, CabinetJson>>.Default.Equals(CabinetsById, other.CabinetsById) && EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.Equals(AttributesByCabinet, other.AttributesByCabinet) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(Attributes, other.Attributes) && EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.Equals(AttributesById, other.AttributesById) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(TextAttributes, other.TextAttributes) && EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.Equals(TextAttributesById, other.TextAttributesById) && EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.Equals(TextAttributesByCabinet, other.TextAttributesByCabinet) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(LookupAttributes, other.LookupAttributes) && EqualityComparer<ImmutableDictionary<long, AttributeDefinitionJson>>.Default.Equals(LookupAttributesById, other.LookupAttributesById) && EqualityComparer<ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>>.Default.Equals(LookupAttributesByCabinet, other.LookupAttributesByCabinet) && EqualityComparer<ImmutableDictionary<AttributeDefinitionJson, long>>.Default.Equals(LookupAttributesByLevel, other.LookupAttributesByLevel) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(ClientAttributes, other.ClientAttributes) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(MatterAttributes, other.MatterAttributes) && EqualityComparer<ImmutableList<AttributeDefinitionJson>>.Default.Equals(CategoryAttributes, other.CategoryAttributes) && EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.Equals(ClientAttributesByCabinet, other.ClientAttributesByCabinet) && EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.Equals(MatterAttributesByCabinet, other.MatterAttributesByCabinet) && EqualityComparer<ImmutableDictionary<CabinetJson, AttributeDefinitionJson>>.Default.Equals(CategoryAttributesByCabinet, other.CategoryAttributesByCabinet);
    }

    /// <summary>
    /// Runs for with-expressions. It assigns every collection reference to the new instance, so the
    /// copy and the original share the same immutable collections until an init accessor replaces
    /// one.
    /// </summary>
    protected AttributeResolver(AttributeResolver original) : base(original)
    {
        RepositoryId = original.RepositoryId;
        Cabinets = original.Cabinets;
        CabinetsById = original.CabinetsById;
        AttributesByCabinet = original.AttributesByCabinet;
        Attributes = original.Attributes;
        AttributesById = original.AttributesById;
        TextAttributes = original.TextAttributes;
        TextAttributesById = original.TextAttributesById;
        TextAttributesByCabinet = original.TextAttributesByCabinet;
        LookupAttributes = original.LookupAttributes;
        LookupAttributesById = original.LookupAttributesById;
        LookupAttributesByCabinet = original.LookupAttributesByCabinet;
        LookupAttributesByLevel = original.LookupAttributesByLevel;
        ClientAttributes = original.ClientAttributes;
        MatterAttributes = original.MatterAttributes;
        CategoryAttributes = original.CategoryAttributes;
        ClientAttributesByCabinet = original.ClientAttributesByCabinet;
        MatterAttributesByCabinet = original.MatterAttributesByCabinet;
        CategoryAttributesByCabinet = original.CategoryAttributesByCabinet;
    }

    /// <summary>
    /// Empty defaults let the finders call TryGetValue, Contains and Where without null checks.
    /// With no cabinets loaded, every search returns null.
    /// </summary>
    public AttributeResolver() : base()
    {
        RepositoryId = string.Empty;
        Cabinets = [];
        CabinetsById = ImmutableDictionary<string, CabinetJson>.Empty;
        AttributesByCabinet = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;
        Attributes = [];
        AttributesById = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;
        TextAttributes = [];
        TextAttributesById = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;
        TextAttributesByCabinet = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;
        LookupAttributes = [];
        LookupAttributesById = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;
        LookupAttributesByCabinet = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;
        LookupAttributesByLevel = ImmutableDictionary<AttributeDefinitionJson, long>.Empty;
        ClientAttributes = [];
        MatterAttributes = [];
        CategoryAttributes = [];
        ClientAttributesByCabinet = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;
        MatterAttributesByCabinet = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;
        CategoryAttributesByCabinet = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;
    }
}
