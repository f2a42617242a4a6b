/*
 * Defines immutable record shapes for Dynamics metadata read from and written to JSON: option-set
 * options and their true/false pairing, solution packages, and relationship definitions with a
 * one-to-many subtype. Every record spells out its own ToString, PrintMembers, GetHashCode,
 * Equals, copy constructor and EqualityContract. Each of these first calls the base version and
 * then appends or compares its own properties. So text output, hashing and equality always cover
 * the whole inheritance chain. Relationship JSON is routed to a subtype by its "@odata.type"
 * value, and the package and relationship records remap the inherited Id to their own JSON
 * property names.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Pairs the two options of a two-state option set on top of everything OptionSetDefinitionJson
/// already carries; it adds no behaviour beyond the member set below.
/// </summary>
public record BooleanOptionSetDefinitionJson : OptionSetDefinitionJson
{
    /// <summary>
    /// Produces text such as "BooleanOptionSetDefinitionJson { ...base members..., TrueOption =
    /// ..., FalseOption = ... }". A nested option prints through its own ToString, so the output
    /// nests one record inside another.
    /// </summary>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(BooleanOptionSetDefinitionJson));
        builder.Append(" { ");
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written; the check only matters for a type whose PrintMembers can report that it wrote
        // nothing.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first; the ", " separator is added only when the base reports that it
    /// wrote something, so a base with no members does not leave a leading comma.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(TrueOption));
        builder.Append(" = ");
        // Appending a null option writes nothing, so an unset option shows as "TrueOption = " with
        // an empty value rather than throwing.
        builder.Append(TrueOption);
        builder.Append(", ");
        builder.Append(nameof(FalseOption));
        builder.Append(" = ");
        builder.Append(FalseOption);
        return true;
    }

    /// <summary>
    /// Holds the option for the true state. The copy constructor assigns this reference directly,
    /// so a copy made with a with-expression shares the same option instance.
    /// </summary>
    public OptionSetDefinitionJsonOption TrueOption { get; init; }

    public OptionSetDefinitionJsonOption FalseOption { get; init; }

    /// <summary>
    /// Folds the base hash and the two option hashes by repeatedly multiplying by -1521134295 and
    /// adding the next hash. With a base hash of 0, TrueOption hash 5 and FalseOption hash 7, the
    /// first step gives 5, and 5 * -1521134295 = -7605671475 wraps to 984263117 in an unchecked
    /// context. Adding 7 gives 984263124.
    /// </summary>
    public override int GetHashCode()
    {
        return ((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<OptionSetDefinitionJsonOption>.Default.GetHashCode(TrueOption)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<OptionSetDefinitionJsonOption>.Default.GetHashCode(FalseOption));
    }

    /// <summary>
    /// Two instances are equal when they are the same object, or when the base chain agrees and
    /// both options are equal by their own record equality. A null other goes to the base Equals
    /// first, and because of the short-circuit its result decides whether other.TrueOption is ever
    /// read.
    /// </summary>
    public virtual bool Equals(BooleanOptionSetDefinitionJson other)
    {
        return ReferenceEquals(this, other) || (base.Equals((OptionSetDefinitionJson) other) && global::System.Collections.Generic.EqualityComparer<OptionSetDefinitionJsonOption>.Default.Equals(TrueOption, other.TrueOption) && global::System.Collections.Generic.EqualityComparer<OptionSetDefinitionJsonOption>.Default.Equals(FalseOption, other.FalseOption));
    }

    /// <summary>
    /// This copy constructor backs with-expressions. It runs the base copy constructor first and
    /// then copies both option references. The attribute tells the compiler that a copy made this
    /// way counts as having all required members set.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected BooleanOptionSetDefinitionJson(BooleanOptionSetDefinitionJson original) : base(original)
    {
        this.TrueOption = original.TrueOption;
        this.FalseOption = original.FalseOption;
    }

    public BooleanOptionSetDefinitionJson() : base()
    {
    }

    /// <summary>
    /// Returning this exact type lets the record equality chain tell a
    /// BooleanOptionSetDefinitionJson apart from a plain OptionSetDefinitionJson that has the same
    /// base values.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type EqualityContract
    {
        get => typeof(BooleanOptionSetDefinitionJson);
    }
}

/// <summary>
/// Describes a single entry of an option set: its numeric value plus display and management
/// details, with the label and description as nested label records.
/// </summary>
public record OptionSetDefinitionJsonOption : global::System.Text.Json.JsonRecord
{
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(OptionSetDefinitionJsonOption));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the six own members in declaration order after any base members. Value and IsManaged
    /// are turned into text with ToString, while the strings and labels are appended as they are,
    /// so a null Color or ExternalValue prints as an empty value.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(Value));
        builder.Append(" = ");
        builder.Append(Value.ToString());
        builder.Append(", ");
        builder.Append(nameof(Color));
        builder.Append(" = ");
        builder.Append(Color);
        builder.Append(", ");
        builder.Append(nameof(IsManaged));
        builder.Append(" = ");
        builder.Append(IsManaged.ToString());
        builder.Append(", ");
        builder.Append(nameof(ExternalValue));
        builder.Append(" = ");
        builder.Append(ExternalValue);
        builder.Append(", ");
        builder.Append(nameof(Label));
        builder.Append(" = ");
        builder.Append(Label);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        return true;
    }

    /// <summary>
    /// Extends the base debugger display with the option's Value as identifying data and the
    /// user-localized label text as descriptive data. If Label or its UserLocalizedLabel is null,
    /// the null-conditional chain passes null instead of throwing.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Value)
            .Data.Add(Label?.UserLocalizedLabel?.Label);
    }

    /// <summary>
    /// The numeric option value is a long, so it also feeds the Id part of the debugger display
    /// above.
    /// </summary>
    public long Value { get; init; }

    public string? Color { get; init; }

    public bool IsManaged { get; init; }

    public string? ExternalValue { get; init; }

    /// <summary>
    /// Both Label and Description take part in equality and hashing through
    /// EqualityComparer&lt;LabelJson?&gt;.Default, so two options with the same value but different
    /// label text are not equal.
    /// </summary>
    public LabelJson? Label { get; init; }

    public LabelJson? Description { get; init; }

    /// <summary>
    /// Uses the same multiply-and-add fold as the other records, starting from the JsonRecord base
    /// hash and taking the six members in the same order as Equals. Reordering them changes every
    /// resulting hash.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Value)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Color)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsManaged)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ExternalValue)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<LabelJson?>.Default.GetHashCode(Label)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<LabelJson?>.Default.GetHashCode(Description));
    }

    /// <summary>
    /// Compares the JsonRecord base first and then each own member in order, stopping at the first
    /// mismatch; string members use the default ordinal, case-sensitive string equality.
    /// </summary>
    public virtual bool Equals(OptionSetDefinitionJsonOption other)
    {
        return ReferenceEquals(this, other) || (base.Equals((global::System.Text.Json.JsonRecord) other) && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(Value, other.Value) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Color, other.Color) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsManaged, other.IsManaged) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ExternalValue, other.ExternalValue) && global::System.Collections.Generic.EqualityComparer<LabelJson?>.Default.Equals(Label, other.Label) && global::System.Collections.Generic.EqualityComparer<LabelJson?>.Default.Equals(Description, other.Description));
    }

    /// <summary>
    /// Copies the base state through JsonRecord's copy constructor, then copies each member by
    /// assignment; a with-expression on an option goes through here.
    /// </summary>
    protected OptionSetDefinitionJsonOption(OptionSetDefinitionJsonOption original) : base(original)
    {
        this.Value = original.Value;
        this.Color = original.Color;
        this.IsManaged = original.IsManaged;
        this.ExternalValue = original.ExternalValue;
        this.Label = original.Label;
        this.Description = original.Description;
    }

    public OptionSetDefinitionJsonOption() : base()
    {
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type EqualityContract
    {
        get => typeof(OptionSetDefinitionJsonOption);
    }
}

/// <summary>
/// Describes a solution package record that builds on the audit fields of AuditBaseJson and adds
/// the package instance, application and publisher names.
/// </summary>
public record PackageJson : AuditBaseJson
{
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(PackageJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(PackageInstanceId));
        builder.Append(" = ");
        builder.Append(PackageInstanceId);
        builder.Append(", ");
        builder.Append(nameof(ApplicationName));
        builder.Append(" = ");
        builder.Append(ApplicationName);
        builder.Append(", ");
        builder.Append(nameof(PublisherName));
        builder.Append(" = ");
        builder.Append(PublisherName);
        return true;
    }

    /// <summary>
    /// Adds only ApplicationName to whatever the audit base puts into the debugger display.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ApplicationName);
    }

    /// <summary>
    /// Maps the inherited Id to the JSON property "packageid". Reading and writing go straight
    /// through to base.Id, so equality and hashing of Id stay in the base record.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonPropertyName("packageid")]
    public override string Id { get => base.Id; init => base.Id = value; }

    /// <summary>
    /// These three strings are declared non-nullable but have no initializer and are not marked
    /// required, so a JSON payload that lacks them leaves them null; the equality and hashing code
    /// below already compares them as string?.
    /// </summary>
    public string PackageInstanceId { get; init; }

    public string ApplicationName { get; init; }

    public string PublisherName { get; init; }

    /// <summary>
    /// Hashes the audit base and then PackageInstanceId, ApplicationName and PublisherName in that
    /// fixed order, matching the order Equals uses.
    /// </summary>
    public override int GetHashCode()
    {
        return (((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(PackageInstanceId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ApplicationName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(PublisherName));
    }

    public virtual bool Equals(PackageJson other)
    {
        return ReferenceEquals(this, other) || (base.Equals((AuditBaseJson) other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(PackageInstanceId, other.PackageInstanceId) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ApplicationName, other.ApplicationName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(PublisherName, other.PublisherName));
    }

    /// <summary>
    /// Copies the three package strings after the AuditBaseJson copy constructor has copied the
    /// audit and Id state.
    /// </summary>
    protected PackageJson(PackageJson original) : base(original)
    {
        this.PackageInstanceId = original.PackageInstanceId;
        this.ApplicationName = original.ApplicationName;
        this.PublisherName = original.PublisherName;
    }

    public PackageJson() : base()
    {
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type EqualityContract
    {
        get => typeof(PackageJson);
    }
}

[global::System.Text.Json.Serialization.JsonPolymorphic(
    TypeDiscriminatorPropertyName = "@odata.type")]
[global::System.Text.Json.Serialization.JsonDerivedType(typeof(ManyToManyRelationshipDefinitionJson), "#Microsoft.Dynamics.CRM.ManyToManyRelationshipMetadata")]
[global::System.Text.Json.Serialization.JsonDerivedType(typeof(OneToManyRelationshipDefinitionJson), "#Microsoft.Dynamics.CRM.OneToManyRelationshipMetadata")]
public record RelationshipDefinitionJson : global::System.Text.Json.JsonRecord<string>
{
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(RelationshipDefinitionJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Lists thirteen relationship members after the base JsonRecord&lt;string&gt; output. The enum
    /// and the three flags go through ToString, and the string members are appended directly, so
    /// the nullable attribute names print as empty when absent.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(RelationshipType));
        builder.Append(" = ");
        // The enum's ToString gives the member name, or the number if the value does not match a
        // defined member.
        builder.Append(RelationshipType.ToString());
        builder.Append(", ");
        builder.Append(nameof(SchemaName));
        builder.Append(" = ");
        builder.Append(SchemaName);
        builder.Append(", ");
        builder.Append(nameof(SecurityTypes));
        builder.Append(" = ");
        builder.Append(SecurityTypes);
        builder.Append(", ");
        builder.Append(nameof(IsManaged));
        builder.Append(" = ");
        builder.Append(IsManaged.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsValidForAdvancedFind));
        builder.Append(" = ");
        builder.Append(IsValidForAdvancedFind.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsCustomRelationship));
        builder.Append(" = ");
        builder.Append(IsCustomRelationship.ToString());
        builder.Append(", ");
        builder.Append(nameof(ReferencedAttribute));
        builder.Append(" = ");
        builder.Append(ReferencedAttribute);
        builder.Append(", ");
        builder.Append(nameof(ReferencedEntity));
        builder.Append(" = ");
        builder.Append(ReferencedEntity);
        builder.Append(", ");
        builder.Append(nameof(ReferencedEntityNavigationPropertyName));
        builder.Append(" = ");
        builder.Append(ReferencedEntityNavigationPropertyName);
        builder.Append(", ");
        builder.Append(nameof(ReferencingAttribute));
        builder.Append(" = ");
        builder.Append(ReferencingAttribute);
        builder.Append(", ");
        builder.Append(nameof(ReferencingEntity));
        builder.Append(" = ");
        builder.Append(ReferencingEntity);
        builder.Append(", ");
        builder.Append(nameof(ReferencingEntityNavigationPropertyName));
        builder.Append(" = ");
        builder.Append(ReferencingEntityNavigationPropertyName);
        builder.Append(", ");
        builder.Append(nameof(IntroducedVersion));
        builder.Append(" = ");
        builder.Append(IntroducedVersion);
        return true;
    }

    /// <summary>
    /// Maps the inherited Id to the JSON property "MetadataId", so the relationship's identity key
    /// is read from that property rather than from a property named Id.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonPropertyName("MetadataId")]
    public override string Id { get => base.Id; init => base.Id = value; }

    public RelationshipDefinitionJsonRelationshipType RelationshipType { get; init; }

    public string SchemaName { get; init; }

    public string SecurityTypes { get; init; }

    public bool IsManaged { get; init; }

    public bool IsValidForAdvancedFind { get; init; }

    public bool IsCustomRelationship { get; init; }

    /// <summary>
    /// ReferencedAttribute and ReferencingAttribute are the only members here declared nullable,
    /// because a relationship payload may leave out either attribute name.
    /// </summary>
    public string? ReferencedAttribute { get; init; }

    public string ReferencedEntity { get; init; }

    public string ReferencedEntityNavigationPropertyName { get; init; }

    public string? ReferencingAttribute { get; init; }

    public string ReferencingEntity { get; init; }

    public string ReferencingEntityNavigationPropertyName { get; init; }

    public string IntroducedVersion { get; init; }

    /// <summary>
    /// Chains thirteen member hashes onto the base hash with the same multiplier, in declaration
    /// order. Any member added to the type has to be added here and to Equals in the same position,
    /// or equal records could hash differently.
    /// </summary>
    public override int GetHashCode()
    {
        return (((((((((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<RelationshipDefinitionJsonRelationshipType>.Default.GetHashCode(RelationshipType)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SchemaName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SecurityTypes)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsManaged)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsValidForAdvancedFind)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsCustomRelationship)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencedAttribute)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencedEntity)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencedEntityNavigationPropertyName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencingAttribute)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencingEntity)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ReferencingEntityNavigationPropertyName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(IntroducedVersion));
    }

    /// <summary>
    /// Equality requires the JsonRecord&lt;string&gt; base, which holds Id, to match, and then
    /// every relationship member, stopping at the first difference. Two relationships with the same
    /// MetadataId but a different SchemaName are therefore not equal.
    /// </summary>
    public virtual bool Equals(RelationshipDefinitionJson other)
    {
        return ReferenceEquals(this, other) || (base.Equals((global::System.Text.Json.JsonRecord<string>) other) && global::System.Collections.Generic.EqualityComparer<RelationshipDefinitionJsonRelationshipType>.Default.Equals(RelationshipType, other.RelationshipType) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(SchemaName, other.SchemaName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(SecurityTypes, other.SecurityTypes) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsManaged, other.IsManaged) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsValidForAdvancedFind, other.IsValidForAdvancedFind) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsCustomRelationship, other.IsCustomRelationship) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencedAttribute, other.ReferencedAttribute) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencedEntity, other.ReferencedEntity) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencedEntityNavigationPropertyName, other.ReferencedEntityNavigationPropertyName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencingAttribute, other.ReferencingAttribute) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencingEntity, other.ReferencingEntity) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ReferencingEntityNavigationPropertyName, other.ReferencingEntityNavigationPropertyName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(IntroducedVersion, other.IntroducedVersion));
    }

    /// <summary>
    /// The with-expression copy path: the base copy constructor copies Id, and then each of the
    /// thirteen members is assigned, including the two nullable attribute names.
    /// </summary>
    protected RelationshipDefinitionJson(RelationshipDefinitionJson original) : base(original)
    {
        this.RelationshipType = original.RelationshipType;
        this.SchemaName = original.SchemaName;
        this.SecurityTypes = original.SecurityTypes;
        this.IsManaged = original.IsManaged;
        this.IsValidForAdvancedFind = original.IsValidForAdvancedFind;
        this.IsCustomRelationship = original.IsCustomRelationship;
        this.ReferencedAttribute = original.ReferencedAttribute;
        this.ReferencedEntity = original.ReferencedEntity;
        this.ReferencedEntityNavigationPropertyName = original.ReferencedEntityNavigationPropertyName;
        this.ReferencingAttribute = original.ReferencingAttribute;
        this.ReferencingEntity = original.ReferencingEntity;
        this.ReferencingEntityNavigationPropertyName = original.ReferencingEntityNavigationPropertyName;
        this.IntroducedVersion = original.IntroducedVersion;
    }

    public RelationshipDefinitionJson() : base()
    {
    }

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type EqualityContract
    {
        get => typeof(RelationshipDefinitionJson);
    }
}

public record OneToManyRelationshipDefinitionJson : RelationshipDefinitionJson
{
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(OneToManyRelationshipDefinitionJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the menu configuration and the hierarchical and denormalized flags after the full
    /// base relationship output, so the subtype's text includes all sixteen members.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(AssociatedMenuConfiguration));
        builder.Append(" = ");
        builder.Append(AssociatedMenuConfiguration);
        builder.Append(", ");
        builder.Append(nameof(IsHierarchical));
        builder.Append(" = ");
        builder.Append(IsHierarchical.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsRelationshipAttributeDenormalized));
        builder.Append(" = ");
        builder.Append(IsRelationshipAttributeDenormalized.ToString());
        return true;
    }

    /// <summary>
    /// The menu configuration's own equality and hashing come from
    /// EqualityComparer&lt;RelationshipDefinitionJsonAssociatedMenuConfiguration&gt;.Default, so
    /// its definition decides how two configurations compare.
    /// </summary>
    public RelationshipDefinitionJsonAssociatedMenuConfiguration AssociatedMenuConfiguration { get; init; }

    public bool IsHierarchical { get; init; }

    public bool IsRelationshipAttributeDenormalized { get; init; }

    /// <summary>
    /// Builds on the base relationship hash, so the subtype's hash depends on all base members and
    /// then on its three own members.
    /// </summary>
    public override int GetHashCode()
    {
        return (((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.GetHashCode(AssociatedMenuConfiguration)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsHierarchical)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsRelationshipAttributeDenormalized));
    }

    /// <summary>
    /// The cast to RelationshipDefinitionJson runs the full base comparison first, and the three
    /// subtype members are compared only if that succeeds.
    /// </summary>
    public virtual bool Equals(OneToManyRelationshipDefinitionJson other)
    {
        return ReferenceEquals(this, other) || (base.Equals((RelationshipDefinitionJson) other) && global::System.Collections.Generic.EqualityComparer<RelationshipDefinitionJsonAssociatedMenuConfiguration>.Default.Equals(AssociatedMenuConfiguration, other.AssociatedMenuConfiguration) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsHierarchical, other.IsHierarchical) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsRelationshipAttributeDenormalized, other.IsRelationshipAttributeDenormalized));
    }

    /// <summary>
    /// Copies the three one-to-many members after the base relationship copy constructor has copied
    /// the shared ones.
    /// </summary>
    protected OneToManyRelationshipDefinitionJson(OneToManyRelationshipDefinitionJson original) : base(original)
    {
        this.AssociatedMenuConfiguration = original.AssociatedMenuConfiguration;
        this.IsHierarchical = original.IsHierarchical;
        this.IsRelationshipAttributeDenormalized = original.IsRelationshipAttributeDenormalized;
    }

    public OneToManyRelationshipDefinitionJson() : base()
    {
    }

    /// <summary>
    /// Because the contract differs from the base's, a one-to-many relationship never equals a
    /// plain RelationshipDefinitionJson, even when all shared members match.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type EqualityContract
    {
        get => typeof(OneToManyRelationshipDefinitionJson);
    }
}
