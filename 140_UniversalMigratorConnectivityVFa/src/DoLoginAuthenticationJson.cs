using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class DoLoginAuthenticationJson.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJson}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJson}" />
public record DoLoginAuthenticationJson : JsonRecord, IEquatable<DoLoginAuthenticationJson>
{
    /// <summary>
    /// The user
    /// </summary>
    private readonly DoLoginAuthenticationJsonUser user;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(DoLoginAuthenticationJson);
    /// <summary>
    /// Gets the user.
    /// </summary>
    /// <value>The user.</value>
    public DoLoginAuthenticationJsonUser User { get => user; init => user = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "DoLoginAuthenticationJson { User =
        // DoLoginAuthenticationJsonUser { ... } }", because User prints its own nested text.
        var x = new StringBuilder();
        _ = x.Append("DoLoginAuthenticationJson");
        _ = x.Append(" {");
        if (this.PrintMembers(x))
        {
            _ = x.Append(' ');
        }
        _ = x.Append('}');
        return x.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:DoLoginAuthenticationJson.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma depends on the base having printed members, which keeps the User entry first
        // when the base is empty.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("User");
        _ = builder.Append(" = ");
        // A null User appends nothing, so the result is "User = ". The nested user text includes
        // its tokens and access key.
        _ = builder.Append((object?)this.User);
        // Always true, because User is always written.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="DoLoginAuthenticationJson" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="DoLoginAuthenticationJson" />.</returns>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<DoLoginAuthenticationJsonUser>.Default.GetHashCode(this.user);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(DoLoginAuthenticationJson? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<DoLoginAuthenticationJsonUser>.Default.Equals(this.user, other!.user));

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJson" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected DoLoginAuthenticationJson(DoLoginAuthenticationJson original) : base(original) => this.user = original.user;

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJson" /> class.
    /// </summary>
    public DoLoginAuthenticationJson()
    {
    }
}
