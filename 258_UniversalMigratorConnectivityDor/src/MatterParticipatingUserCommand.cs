namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Data for the staff user participating in a matter.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<MatterParticipatingUserCommand>))]
#endif
[Vibrance]
public record MatterParticipatingUserCommand : JsonCommandBase
{
    /// <summary>
    /// Gets the username.
    /// </summary>
    /// <value>
    /// The username.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("username", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("username")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<String?> Username
    {
        get;
        init;
    } = new Optional<string?>();

    /// <summary>
    /// Gets the userRoleId.
    /// </summary>
    /// <value>
    /// The userRoleId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("userRoleId", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("userRoleId")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<String?> UserRoleId
    {
        get;
        init;
    } = new Optional<string?>();

    /// <summary>
    /// Gets the next content.
    /// </summary>
    /// <returns>ExpandoObject.</returns>
    protected override System.Dynamic.ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddCustom<String?>(this.Username, "username").AddCustom<String?>(this.UserRoleId, "userRoleId");
    }

    /// <summary>
    /// Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        StringBuilder __Builder = new StringBuilder();
        __Builder.Append(nameof(MatterParticipatingUserCommand));
        __Builder.Append(' ');
        __Builder.Append('{');
        if (PrintMembers(__Builder))
        {
            __Builder.Append(' ');
        }
        __Builder.Append('}');
        return __Builder.ToString();
    }

    /// <summary>
    /// Prints the members.
    /// </summary>
    /// <param name="builder">
    /// The builder.
    /// </param>
    /// <returns>
    /// A value indicating whether this instance has members.
    /// </returns>
    protected override Boolean PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(',');
            builder.Append(' ');
        }
        builder.Append(nameof(Username));
        builder.Append(" = ");
        builder.Append(Username);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(UserRoleId));
        builder.Append(" = ");
        builder.Append(UserRoleId);
        return true;
    }
    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer hash code.
    /// </returns>
    public override Int32 GetHashCode()
    {
        return (((base.GetHashCode() * -1521134295) + EqualityComparer<Optional<string?>>.Default.GetHashCode(this.Username)) * -1521134295) + EqualityComparer<Optional<string?>>.Default.GetHashCode(this.UserRoleId);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterParticipatingUserCommand? other)
    {
        return (object)this == other || (base.Equals((JsonCommandBase?)other) && EqualityComparer<Optional<string?>>.Default.Equals(this.Username, other!.Username)) && EqualityComparer<Optional<string?>>.Default.Equals(this.UserRoleId, other.UserRoleId);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterParticipatingUserCommand" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterParticipatingUserCommand(MatterParticipatingUserCommand original)
        : base(original)
    {
        this.Username = original.Username;
        this.UserRoleId = original.UserRoleId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterParticipatingUserCommand" /> record.
    /// </summary>
    public MatterParticipatingUserCommand()
    {
    }
}
