using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class DynamicContactJsonField.
/// Implements the <see cref="System.Text.Json.JsonRecord{System.String}" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DynamicContactJsonField}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord{System.String}" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DynamicContactJsonField}" />
public record DynamicContactJsonField : JsonRecord<string>, IEquatable<DynamicContactJsonField>
{
    /// <summary>
    /// The name
    /// </summary>
    private readonly string name;
    /// <summary>
    /// The value
    /// </summary>
    private readonly string fieldValue;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(DynamicContactJsonField);
    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get => name; init => name = value; }
    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>The value.</value>
    public string Value { get => fieldValue; init => fieldValue = value; }

    /// <summary>
    /// Gets the debugger display builder.
    /// </summary>
    /// <param name="Builder">The builder.</param>
    /// <returns>A <see cref="DisplayBuilder" />.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(this.Name, this.Value);

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "DynamicContactJsonField { Name = a, Value = b }". The base
        // members come first, when there are any.
        var l = new StringBuilder();
        _ = l.Append("DynamicContactJsonField");
        _ = l.Append(" {");
        if (this.PrintMembers(l))
        {
            _ = l.Append(' ');
        }
        _ = l.Append('}');
        return l.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:DynamicContactJsonField.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator depends on whether the base wrote anything. If the base output changes, it
        // cannot leave a dangling comma.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Name");
        _ = builder.Append(" = ");
        // A null Name or Value appends nothing, so the text reads "Name = , Value = x" and does
        // not throw.
        _ = builder.Append((object?)this.Name);
        _ = builder.Append(", ");
        _ = builder.Append("Value");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Value);
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="DynamicContactJsonField" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="DynamicContactJsonField" />.</returns>
    public override int GetHashCode()
        => (((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.name)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.fieldValue);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(DynamicContactJsonField? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(this.name, other!.name) && EqualityComparer<string>.Default.Equals(this.fieldValue, other.fieldValue));

    /// <summary>
    /// Initializes a new instance of the <see cref="DynamicContactJsonField" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected DynamicContactJsonField(DynamicContactJsonField original) : base(original)
    {
        // This is the copy constructor used by with-expressions. Every field must be copied here,
        // or the copy silently drops that value back to null.
        this.name = original.name;
        this.fieldValue = original.fieldValue;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DynamicContactJsonField" /> class.
    /// </summary>
    public DynamicContactJsonField()
    {
    }
}
