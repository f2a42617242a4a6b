using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class DynamicContactJson.
/// Implements the <see cref="System.Text.Json.JsonRecord{System.Int64}" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DynamicContactJson}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord{System.Int64}" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DynamicContactJson}" />
public record DynamicContactJson : JsonRecord<long>, IEquatable<DynamicContactJson>
{
    /// <summary>
    /// The fields
    /// </summary>
    private readonly ImmutableDictionary<string, DynamicContactJsonField> fields;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(DynamicContactJson);
    /// <summary>
    /// Gets the fields.
    /// </summary>
    /// <value>The fields.</value>
    public ImmutableDictionary<string, DynamicContactJsonField> Fields { get => fields; init => fields = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "DynamicContactJson { Fields = ... }". PrintMembers always
        // returns true here, so the space before the closing brace is always added.
        var l = new StringBuilder();
        _ = l.Append("DynamicContactJson");
        _ = l.Append(" {");
        if (this.PrintMembers(l))
        {
            _ = l.Append(' ');
        }
        _ = l.Append('}');
        return l.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:DynamicContactJson.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only when the base printed something. This keeps a stray ", " out of
        // the text when the base type has no members to print.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Fields");
        _ = builder.Append(" = ");
        // Casting to object makes StringBuilder append nothing when Fields is null, rather than
        // throwing. A non-null dictionary prints through its own ToString, which gives the type
        // name rather than the entries.
        _ = builder.Append((object?)Fields);
        // Returning true tells the caller that members were written, so ToString and any derived
        // PrintMembers add their separators.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="DynamicContactJson" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="DynamicContactJson" />.</returns>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableDictionary<string, DynamicContactJsonField>>.Default.GetHashCode(this.fields);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(DynamicContactJson? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<ImmutableDictionary<string, DynamicContactJsonField>>.Default.Equals(this.fields, other!.fields));

    /// <summary>
    /// Initializes a new instance of the <see cref="DynamicContactJson" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected DynamicContactJson(DynamicContactJson original) : base(original) => this.fields = original.fields;

    /// <summary>
    /// Initializes a new instance of the <see cref="DynamicContactJson" /> class.
    /// </summary>
    public DynamicContactJson()
    {
    }
}
