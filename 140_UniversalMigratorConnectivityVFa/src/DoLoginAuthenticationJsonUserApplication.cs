using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class DoLoginAuthenticationJsonUserApplication.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJsonUserApplication}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJsonUserApplication}" />
public record DoLoginAuthenticationJsonUserApplication : JsonRecord, IEquatable<DoLoginAuthenticationJsonUserApplication>
{
    /// <summary>
    /// The application identifier
    /// </summary>
    private readonly long appId;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(DoLoginAuthenticationJsonUserApplication);
    /// <summary>
    /// Gets the application identifier.
    /// </summary>
    /// <value>The application identifier.</value>
    public long AppId { get => appId; init => appId = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "DoLoginAuthenticationJsonUserApplication { AppId = 7 }" when
        // AppId is 7.
        var l = new StringBuilder();
        _ = l.Append("DoLoginAuthenticationJsonUserApplication");
        _ = l.Append(" {");
        if (this.PrintMembers(l))
        {
            _ = l.Append(' ');
        }
        _ = l.Append('}');
        return l.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:DoLoginAuthenticationJsonUserApplication.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only if the base wrote members. This keeps the format identical to
        // the other records.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("AppId");
        _ = builder.Append(" = ");
        // AppId is a non-nullable long, so a missing value in the response prints as 0.
        _ = builder.Append(this.AppId.ToString());
        // Always true, because AppId is always written.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="DoLoginAuthenticationJsonUserApplication" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="DoLoginAuthenticationJsonUserApplication" />.</returns>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(this.appId);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(DoLoginAuthenticationJsonUserApplication? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(this.appId, other!.appId));

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJsonUserApplication" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected DoLoginAuthenticationJsonUserApplication(DoLoginAuthenticationJsonUserApplication original) : base(original) => this.appId = original.appId;

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJsonUserApplication" /> class.
    /// </summary>
    public DoLoginAuthenticationJsonUserApplication()
    {
    }
}
