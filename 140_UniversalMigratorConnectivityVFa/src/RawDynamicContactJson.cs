using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class RawDynamicContactJson.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.RawDynamicContactJson}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.RawDynamicContactJson}" />
internal record RawDynamicContactJson : JsonRecord, IEquatable<RawDynamicContactJson>
{
    /// <summary>
    /// The contact card
    /// </summary>
    private readonly ImmutableArray<RawDynamicContactJsonField>? contactCard;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(RawDynamicContactJson);
    /// <summary>
    /// Gets the contact card.
    /// </summary>
    /// <value>The contact card.</value>
    public ImmutableArray<RawDynamicContactJsonField>? Contact_Card { get => contactCard; init => contactCard = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "RawDynamicContactJson { Contact_Card = ... }". Only the
        // builder's variable name differs from the sibling records.
        StringBuilder x = new StringBuilder();
        _ = x.Append("RawDynamicContactJson");
        _ = x.Append(" {");
        if (this.PrintMembers(x))
        {
            _ = x.Append(' ');
        }
        _ = x.Append('}');
        return x.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:RawDynamicContactJson.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only after base output, so a base type with no members does not leave
        // a leading ", ".
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Contact_Card");
        _ = builder.Append(" = ");
        // Contact_Card is a nullable struct. When it has no value, Nullable ToString returns an
        // empty string, so the text ends in "Contact_Card = " and does not throw.
        _ = builder.Append(this.Contact_Card.ToString());
        // Always true, because Contact_Card is always written, even when it is empty.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="RawDynamicContactJson" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="RawDynamicContactJson" />.</returns>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableArray<RawDynamicContactJsonField>?>.Default.GetHashCode(this.contactCard);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(RawDynamicContactJson? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<ImmutableArray<RawDynamicContactJsonField>?>.Default.Equals(this.contactCard, other!.contactCard));

    /// <summary>
    /// Initializes a new instance of the <see cref="RawDynamicContactJson" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected RawDynamicContactJson(RawDynamicContactJson original) : base(original) => this.contactCard = original.contactCard;

    /// <summary>
    /// Initializes a new instance of the <see cref="RawDynamicContactJson" /> class.
    /// </summary>
    public RawDynamicContactJson()
    {
    }
}
