using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Class EmailAuthenticationJson.
/// Implements the <see cref="System.Text.Json.JsonRecord" />
/// Implements the <see cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.EmailAuthenticationJson}" />
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord" />
/// <seealso cref="System.IEquatable{UniversalMigrator.Connectivity.VFairs.EmailAuthenticationJson}" />
public record EmailAuthenticationJson : JsonRecord, IEquatable<EmailAuthenticationJson>
{
    /// <summary>
    /// The success
    /// </summary>
    private readonly bool success;
    /// <summary>
    /// The message
    /// </summary>
    private readonly string message;
    /// <summary>
    /// The log
    /// </summary>
    private readonly ImmutableArray<object>? log;
    /// <summary>
    /// The application identifier
    /// </summary>
    private readonly string appId;
    /// <summary>
    /// The user typd identifier
    /// </summary>
    private readonly long userTypdId;
    /// <summary>
    /// The booth identifier
    /// </summary>
    private readonly long? boothId;
    /// <summary>
    /// The user identifier
    /// </summary>
    private readonly string userId;
    /// <summary>
    /// The unique token
    /// </summary>
    private readonly string uniqueToken;
    /// <summary>
    /// The token
    /// </summary>
    private readonly string token;
    /// <summary>
    /// The access key
    /// </summary>
    private readonly string accessKey;
    /// <summary>
    /// The user encrypted identifier
    /// </summary>
    private readonly string userEncryptedId;
    /// <summary>
    /// The application setting
    /// </summary>
    private readonly EmailAuthenticationJsonApplicationSetting applicationSetting;
    /// <summary>
    /// Gets the equality contract.
    /// </summary>
    /// <value>The equality contract.</value>
    protected override Type EqualityContract => typeof(EmailAuthenticationJson);
    /// <summary>
    /// Gets a value indicating whether this <see cref="EmailAuthenticationJson" /> is success.
    /// </summary>
    /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
    public bool Success { get => success; init => success = value; }
    /// <summary>
    /// Gets the message.
    /// </summary>
    /// <value>The message.</value>
    public string Message { get => message; init => message = value; }
    /// <summary>
    /// Gets the log.
    /// </summary>
    /// <value>The log.</value>
    public ImmutableArray<object>? Log { get => log; init => log = value; }
    /// <summary>
    /// Gets the application identifier.
    /// </summary>
    /// <value>The application identifier.</value>
    public string App_Id { get => appId; init => appId = value; }
    /// <summary>
    /// Gets the user typd identifier.
    /// </summary>
    /// <value>The user typd identifier.</value>
    public long User_Typd_Id { get => userTypdId; init => userTypdId = value; }
    /// <summary>
    /// Gets the booth identifier.
    /// </summary>
    /// <value>The booth identifier.</value>
    public long? Booth_Id { get => boothId; init => boothId = value; }
    /// <summary>
    /// Gets the user identifier.
    /// </summary>
    /// <value>The user identifier.</value>
    public string User_Id { get => userId; init => userId = value; }
    /// <summary>
    /// Gets the unique token.
    /// </summary>
    /// <value>The unique token.</value>
    public string Unique_Token { get => uniqueToken; init => uniqueToken = value; }
    /// <summary>
    /// Gets the token.
    /// </summary>
    /// <value>The token.</value>
    public string Token { get => token; init => token = value; }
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
    /// Gets the application setting.
    /// </summary>
    /// <value>The application setting.</value>
    public EmailAuthenticationJsonApplicationSetting Application_Setting { get => applicationSetting; init => applicationSetting = value; }

    /// <summary>
    /// Gets the debugger display builder.
    /// </summary>
    /// <param name="Builder">The builder.</param>
    /// <returns>A <see cref="DisplayBuilder" />.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
        // The output has the form "EmailAuthenticationJson { Success = True, Message = ..., ...
        // }", listing all twelve members in declaration order.
        var x = new StringBuilder();
        _ = x.Append("EmailAuthenticationJson");
        _ = x.Append(" {");
        if (this.PrintMembers(x))
        {
            _ = x.Append(' ');
        }
        _ = x.Append('}');
        return x.ToString();
    }

    /// <summary>
    /// Prints the values of the fields and properties contained in the record as a representation for <see cref="M:EmailAuthenticationJson.ToString" />.
    /// </summary>
    /// <param name="builder">The <see cref="T:System.Text.StringBuilder" /> in use for the operation.</param>
    /// <returns>A the representation of the values.</returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base contributed text. This prevents a leading
        // separator.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append("Success");
        _ = builder.Append(" = ");
        // Success is a bool, so it prints as "True" or "False".
        _ = builder.Append(this.Success.ToString());
        _ = builder.Append(", ");
        _ = builder.Append("Message");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Message);
        _ = builder.Append(", ");
        _ = builder.Append("Log");
        _ = builder.Append(" = ");
        // Log is a nullable ImmutableArray. When it is null, the text after "Log = " is empty.
        _ = builder.Append(this.Log.ToString());
        _ = builder.Append(", ");
        _ = builder.Append("App_Id");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.App_Id);
        _ = builder.Append(", ");
        _ = builder.Append("User_Typd_Id");
        _ = builder.Append(" = ");
        // User_Typd_Id is a non-nullable long. An absent value therefore prints as 0 and cannot be
        // told apart from a real 0.
        _ = builder.Append(this.User_Typd_Id.ToString());
        _ = builder.Append(", ");
        _ = builder.Append("Booth_Id");
        _ = builder.Append(" = ");
        // Booth_Id is nullable. A missing booth prints as an empty string, while a present one
        // prints its number.
        _ = builder.Append(this.Booth_Id.ToString());
        _ = builder.Append(", ");
        _ = builder.Append("User_Id");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.User_Id);
        _ = builder.Append(", ");
        _ = builder.Append("Unique_Token");
        _ = builder.Append(" = ");
        // Unique_Token, Token, Access_Key and User_Encrypted_Id are written out as plain text. Any
        // log of ToString output therefore carries these values.
        _ = builder.Append((object?)this.Unique_Token);
        _ = builder.Append(", ");
        _ = builder.Append("Token");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Token);
        _ = builder.Append(", ");
        _ = builder.Append("Access_Key");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.Access_Key);
        _ = builder.Append(", ");
        _ = builder.Append("User_Encrypted_Id");
        _ = builder.Append(" = ");
        _ = builder.Append((object?)this.User_Encrypted_Id);
        _ = builder.Append(", ");
        _ = builder.Append("Application_Setting");
        _ = builder.Append(" = ");
        // The nested setting prints through its own ToString, giving
        // "EmailAuthenticationJsonApplicationSetting { AppId = n }". A null setting appends
        // nothing.
        _ = builder.Append((object?)this.Application_Setting);
        // Always true, because this record always writes members.
        return true;
    }

    /// <summary>
    /// Provides the hash code for the <see cref="EmailAuthenticationJson" /> instance.
    /// </summary>
    /// <returns>A hash code for the <see cref="EmailAuthenticationJson" />.</returns>
    public override int GetHashCode()
        => (((((((((((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(success))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(message))
            * -1521134295) + EqualityComparer<ImmutableArray<object>?>.Default.GetHashCode(log))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(appId))
            * -1521134295) + EqualityComparer<long>.Default.GetHashCode(userTypdId))
            * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(boothId))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(userId))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(uniqueToken))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(token))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(accessKey))
            * -1521134295) + EqualityComparer<string>.Default.GetHashCode(userEncryptedId))
            * -1521134295) + EqualityComparer<EmailAuthenticationJsonApplicationSetting>.Default.GetHashCode(applicationSetting);

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating whether the objects are equal.</returns>
    public virtual bool Equals(EmailAuthenticationJson? other)
        => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(success, other!.success) && EqualityComparer<string>.Default.Equals(message, other.message) && EqualityComparer<ImmutableArray<object>?>.Default.Equals(log, other.log) && EqualityComparer<string>.Default.Equals(appId, other.appId) && EqualityComparer<long>.Default.Equals(userTypdId, other.userTypdId) && EqualityComparer<long?>.Default.Equals(boothId, other.boothId) && EqualityComparer<string>.Default.Equals(userId, other.userId) && EqualityComparer<string>.Default.Equals(uniqueToken, other.uniqueToken) && EqualityComparer<string>.Default.Equals(token, other.token) && EqualityComparer<string>.Default.Equals(accessKey, other.accessKey) && EqualityComparer<string>.Default.Equals(userEncryptedId, other.userEncryptedId) && EqualityComparer<EmailAuthenticationJsonApplicationSetting>.Default.Equals(applicationSetting, other.applicationSetting));

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailAuthenticationJson" /> class.
    /// </summary>
    /// <param name="original">The original.</param>
    protected EmailAuthenticationJson(EmailAuthenticationJson original) : base(original)
    {
        // Each of the twelve fields must appear here for with-expressions to keep it. The
        // references are copied, so Log and Application_Setting are shared with the original
        // rather than duplicated.
        this.success = original.success;
        this.message = original.message;
        this.log = original.log;
        this.appId = original.appId;
        this.userTypdId = original.userTypdId;
        this.boothId = original.boothId;
        this.userId = original.userId;
        this.uniqueToken = original.uniqueToken;
        this.token = original.token;
        this.accessKey = original.accessKey;
        this.userEncryptedId = original.userEncryptedId;
        this.applicationSetting = original.applicationSetting;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailAuthenticationJson" /> class.
    /// </summary>
    public EmailAuthenticationJson()
    {
    }
}
