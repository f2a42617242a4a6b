using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class EmailAuthenticationJsonApplicationSetting.
/// Implements the <see cref="System.Text.Json.JsonRecord{System.Int64}" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.EmailAuthenticationJsonApplicationSetting}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord{System.Int64}" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.EmailAuthenticationJsonApplicationSetting}" />
public record EmailAuthenticationJsonApplicationSetting : JsonRecord<long>, IEquatable<EmailAuthenticationJsonApplicationSetting>
{
    /// <summary>
    /// The application identifier
    /// </summary>
    private readonly long appId;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(EmailAuthenticationJsonApplicationSetting);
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
        // The output has the form "EmailAuthenticationJsonApplicationSetting { AppId = 5 }" when
        // AppId is 5.
        var l = new StringBuilder();
        _ = l.Append("EmailAuthenticationJsonApplicationSetting");
        _ = l.Append(" {");
        if (this.PrintMembers(l))
        {
            _ = l.Append(' ');
        }
        _ = l.Append('}');
        return l.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:EmailAuthenticationJsonApplicationSetting.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only after base output, so the AppId entry is not preceded by a
        // lone comma.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("AppId");
        _ = builder.Append(" = ");
        // AppId is a long here, while App_Id on EmailAuthenticationJson is a string. A
        // non-nullable long prints 0 when unset.
        _ = builder.Append(this.AppId.ToString());
        // Returning true signals that AppId was written, so the closing " }" is spaced.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="EmailAuthenticationJsonApplicationSetting" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="EmailAuthenticationJsonApplicationSetting" />.</returns>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(this.appId);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(EmailAuthenticationJsonApplicationSetting? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(this.appId, other!.appId));

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailAuthenticationJsonApplicationSetting" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected EmailAuthenticationJsonApplicationSetting(EmailAuthenticationJsonApplicationSetting original) : base(original) => this.appId = original.appId;

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailAuthenticationJsonApplicationSetting" /> class.
    /// </summary>
    public EmailAuthenticationJsonApplicationSetting()
    {
    }
}
