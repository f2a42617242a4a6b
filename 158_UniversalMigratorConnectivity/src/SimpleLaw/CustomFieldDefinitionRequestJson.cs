/*
 * Holds one custom field definition as an immutable record of optional values and turns it into
 * request content. GetNextContent takes whatever content BaseRequestJson produces and adds this
 * record's five properties to it, each keyed by its C# member name. The two enum properties pass
 * through RequestJson.EnumConverter first. ToString, PrintMembers, GetHashCode, Equals and the
 * copy constructor are written out by hand, and each handles the same five properties after
 * deferring to the base record. A new property must therefore be added to all of them and to
 * GetNextContent, or copies, comparisons and output will disagree.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// The record derives from BaseRequestJson, so its properties are fixed after initialization and
/// changes are made with with expressions. It is not sealed, so its virtual Equals and protected
/// copy constructor stay open to derived records.
/// </summary>
public record CustomFieldDefinitionRequestJson : BaseRequestJson, IEquatable<CustomFieldDefinitionRequestJson>
{
    /// <summary>
    /// The custom field definitions object type.
    /// </summary>
    public Optional<CustomFieldDefinitionJsonParentType> Parent_Type
    {
        // The init accessor stores the value in the compiler-provided backing field through the
        // field keyword. The property can therefore be set only in a constructor, an object
        // initializer or a with expression.
        get;
        init => field = value;
    } = new Optional<CustomFieldDefinitionJsonParentType>();

    /// <summary>
    /// The data type of the field.
    /// </summary>
    public Optional<CustomFieldDefinitionJsonDataType> Field_Type
    {
        get;
        init => field = value;
    } = new Optional<CustomFieldDefinitionJsonDataType>();

    /// <summary>
    /// The fields that are used in matter forms are ordered by this number. Lower numbers come first.
    /// </summary>
    public Optional<long> Field_Order
    {
        get;
        init => field = value;
    } = new Optional<long>();

    /// <summary>
    /// User-defined name used to identify the custom field (it could be the name of what's being identified, i.e., “DA number”).
    /// </summary>
    public Optional<string> Field_Name
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// User-defined description of the custom field.
    /// </summary>
    public Optional<string> Field_Description
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(CustomFieldDefinitionRequestJson);

    /// <summary>
    /// Starts from the base content, or from a new ExpandoObject when the base returns null, and
    /// calls AddProperty in declaration order. Each key comes from nameof, so renaming a property
    /// also renames its key in the content. Parent_Type and Field_Type are passed with an enum
    /// converter and the extra true argument, while the other three are passed as they are.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
        .AddProperty(Parent_Type, nameof(Parent_Type), RequestJson.EnumConverter<CustomFieldDefinitionJsonParentType>.Convert, true)
        .AddProperty(Field_Type, nameof(Field_Type), RequestJson.EnumConverter<CustomFieldDefinitionJsonDataType>.Convert, true)
        .AddProperty(Field_Order, nameof(Field_Order))
        .AddProperty(Field_Name, nameof(Field_Name))
        .AddProperty(Field_Description, nameof(Field_Description));

    /// <summary>
    /// Builds text of the form "CustomFieldDefinitionRequestJson { ... }". PrintMembers here always
    /// returns true, so a space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(CustomFieldDefinitionRequestJson));
        builder.Append(" {");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma goes after the base members only when the base reports that it wrote some, so
        // the member list never starts with a stray comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(Parent_Type)} = ");
        builder.Append(Parent_Type);
        builder.Append($", {nameof(Field_Type)} = ");
        builder.Append(Field_Type);
        builder.Append($", {nameof(Field_Order)} = ");
        builder.Append(Field_Order);
        builder.Append($", {nameof(Field_Name)} = ");
        builder.Append(Field_Name);
        builder.Append($", {nameof(Field_Description)} = ");
        builder.Append(Field_Description);
        return true;
    }

    /// <summary>
    /// The unchecked block lets the repeated multiply-and-add wrap on overflow instead of throwing
    /// in a checked build. Each step multiplies the running value before adding the next property's
    /// hash, so the result depends on the order of the properties as well as their values.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode =
                base.GetHashCode() * -1521134295
                + EqualityComparer<Optional<CustomFieldDefinitionJsonParentType>>.Default.GetHashCode(Parent_Type);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<CustomFieldDefinitionJsonDataType>>.Default.GetHashCode(Field_Type);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<long>>.Default.GetHashCode(Field_Order);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Field_Name);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Field_Description);
            return hashCode;
        }
    }

    /// <inheritdoc />
    public virtual bool Equals(CustomFieldDefinitionRequestJson? other) =>
        ReferenceEquals(this, other)
        || base.Equals(other)
        && EqualityComparer<Optional<CustomFieldDefinitionJsonParentType>>.Default.Equals(
            Parent_Type,
            other.Parent_Type
        )
        && EqualityComparer<Optional<CustomFieldDefinitionJsonDataType>>.Default.Equals(
            Field_Type,
            other.Field_Type
        )
        && EqualityComparer<Optional<long>>.Default.Equals(Field_Order, other.Field_Order)
        && EqualityComparer<Optional<string>>.Default.Equals(Field_Name, other.Field_Name)
        && EqualityComparer<Optional<string>>.Default.Equals(Field_Description, other.Field_Description);

    /// <inheritdoc />
    protected CustomFieldDefinitionRequestJson(CustomFieldDefinitionRequestJson original)
        : base(original)
    {
        // The base(original) call copies the base state, and these lines copy the rest; with
        // expressions clone through this constructor. A property missed here would keep its new
        // default Optional from the initializer instead of the original's value.
        Parent_Type = original.Parent_Type;
        Field_Type = original.Field_Type;
        Field_Order = original.Field_Order;
        Field_Name = original.Field_Name;
        Field_Description = original.Field_Description;
    }

    /// <summary>
    /// Initializes a new <see cref="CustomFieldDefinitionRequestJson"/> instance.
    /// </summary>
    public CustomFieldDefinitionRequestJson() { }
}
