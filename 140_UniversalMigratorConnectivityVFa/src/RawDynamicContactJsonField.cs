using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class RawDynamicContactJsonField.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.RawDynamicContactJsonField}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.RawDynamicContactJsonField}" />
internal record RawDynamicContactJsonField : JsonRecord, IEquatable<RawDynamicContactJsonField>
{
    /// <summary>
    /// The name
    /// </summary>
    private readonly string fieldName;
    /// <summary>
    /// The value
    /// </summary>
    private readonly string fieldValue;
    /// <summary>
    /// The key
    /// </summary>
    private readonly string key;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(RawDynamicContactJsonField);
    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Field_Name { get => fieldName; init => fieldName = value; }
    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>The value.</value>
    public string Field_Value { get => fieldValue; init => fieldValue = value; }
    /// <summary>
    /// Gets the key.
    /// </summary>
    /// <value>The key.</value>
    public string Key { get => key; init => key = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "RawDynamicContactJsonField { Field_Name = a, Field_Value = b,
        // Key = c }".
        var l = new StringBuilder();
        _ = l.Append("RawDynamicContactJsonField");
        _ = l.Append(" {");
        if (this.PrintMembers(l))
        {
            _ = l.Append(' ');
        }
        _ = l.Append('}');
        return l.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:RawDynamicContactJsonField.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator goes in only if the base printed members. The three own members are then
        // joined by ", " in declaration order.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Field_Name");
        _ = builder.Append(" = ");
        // Null strings are appended through object, so a missing Field_Name, Field_Value or Key
        // prints as blank text rather than throwing.
        _ = builder.Append((object?)this.Field_Name);
        _ = builder.Append(", ");
        _ = builder.Append("Field_Value");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Field_Value);
        _ = builder.Append(", ");
        _ = builder.Append("Key");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Key);
        // Returning true makes ToString add the space before the closing brace.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="RawDynamicContactJsonField" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="RawDynamicContactJsonField" />.</returns>
    public override int GetHashCode()
        => (((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.fieldName)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.fieldValue)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.key);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(RawDynamicContactJsonField? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(this.fieldName, other!.fieldName) && EqualityComparer<string>.Default.Equals(this.fieldValue, other.fieldValue) && EqualityComparer<string>.Default.Equals(this.key, other.key));

    /// <summary>
    /// Initializes a new instance of the <see cref="RawDynamicContactJsonField" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected RawDynamicContactJsonField(RawDynamicContactJsonField original) : base(original)
    {
        // This copy constructor backs with-expressions. All three fields are copied so that a copy
        // keeps the name, the value and the key.
        this.fieldName = original.fieldName;
        this.fieldValue = original.fieldValue;
        this.key = original.key;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RawDynamicContactJsonField" /> class.
    /// </summary>
    public RawDynamicContactJsonField()
    {
    }
}
