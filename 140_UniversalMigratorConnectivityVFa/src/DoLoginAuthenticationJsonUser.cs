using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class DoLoginAuthenticationJsonUser.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJsonUser}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.DoLoginAuthenticationJsonUser}" />
public record DoLoginAuthenticationJsonUser : JsonRecord, IEquatable<DoLoginAuthenticationJsonUser>
{
    /// <summary>
    /// The access key
    /// </summary>
    private readonly string accessKey;
    /// <summary>
    /// The user encrypted identifier
    /// </summary>
    private readonly string userEncryptedId;
    /// <summary>
    /// The token
    /// </summary>
    private readonly string token;
    /// <summary>
    /// The application
    /// </summary>
    private readonly DoLoginAuthenticationJsonUserApplication application;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(DoLoginAuthenticationJsonUser);
    /// <summary>
    /// Gets the access key.
    /// </summary>
    /// <value>The access key.</value>
    public string Access_Key { get => accessKey; init => accessKey = value; }
    /// <summary>
    /// Gets the user encrypted identifier.
    /// </summary>
    /// <value>The user encrypted identifier.</value>
    public string User_Encrypted_Id { get => userEncryptedId; init => userEncryptedId = value; }
    /// <summary>
    /// Gets the token.
    /// </summary>
    /// <value>The token.</value>
    public string Token { get => token; init => token = value; }
    /// <summary>
    /// Gets the application.
    /// </summary>
    /// <value>The application.</value>
    public DoLoginAuthenticationJsonUserApplication Application { get => application; init => application = value; }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "DoLoginAuthenticationJsonUser { Access_Key = ...,
        // User_Encrypted_Id = ..., Token = ..., Application = ... }".
        var x = new StringBuilder();
        _ = x.Append("DoLoginAuthenticationJsonUser");
        _ = x.Append(" {");
        if (this.PrintMembers(x))
        {
            _ = x.Append(' ');
        }
        _ = x.Append('}');
        return x.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:DoLoginAuthenticationJsonUser.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base printed something, which avoids a leading ",
        // ".
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Access_Key");
        _ = builder.Append(" = ");
        // The access key, encrypted id and token appear verbatim in the printed text. A null value
        // prints as blank.
        _ = builder.Append((object?)this.Access_Key);
        _ = builder.Append(", ");
        _ = builder.Append("User_Encrypted_Id");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.User_Encrypted_Id);
        _ = builder.Append(", ");
        _ = builder.Append("Token");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Token);
        _ = builder.Append(", ");
        _ = builder.Append("Application");
        _ = builder.Append(" = ");
        // Application prints through its own ToString as a nested block, such as
        // "DoLoginAuthenticationJsonUserApplication { AppId = 7 }".
        _ = builder.Append((object?)this.Application);
        // Returning true makes the caller add the trailing space before "}".
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="DoLoginAuthenticationJsonUser" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="DoLoginAuthenticationJsonUser" />.</returns>
    public override int GetHashCode()
        => (((((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.accessKey)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.userEncryptedId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.token)) * -1521134295) + EqualityComparer<DoLoginAuthenticationJsonUserApplication>.Default.GetHashCode(this.application);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(DoLoginAuthenticationJsonUser? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(this.accessKey, other!.accessKey) && EqualityComparer<string>.Default.Equals(this.userEncryptedId, other.userEncryptedId) && EqualityComparer<string>.Default.Equals(this.token, other.token) && EqualityComparer<DoLoginAuthenticationJsonUserApplication>.Default.Equals(this.application, other.application));

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJsonUser" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected DoLoginAuthenticationJsonUser(DoLoginAuthenticationJsonUser original) : base(original)
    {
        // This copy constructor backs with-expressions. Application is copied by reference, so a
        // copy and its original share the same application record.
        accessKey = original.accessKey;
        userEncryptedId = original.userEncryptedId;
        token = original.token;
        application = original.application;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DoLoginAuthenticationJsonUser" /> class.
    /// </summary>
    public DoLoginAuthenticationJsonUser()
    {
    }
}
