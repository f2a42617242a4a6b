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
[JsonConverter(typeof(JsonConvert<MatterParticipatingUserJson>))]
#endif
[Vibrance]
public record MatterParticipatingUserJson : JsonBase, IHasId<string>, IHasCaseId
{
    /// <summary>
    /// Gets the staffId.
    /// </summary>
    /// <value>
    /// The staffId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("staffId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string StaffId
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the caseId.
    /// </summary>
    /// <value>
    /// The caseId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("caseId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string CaseId
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the dateCreated.
    /// </summary>
    /// <value>
    /// The dateCreated.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("dateCreated", Required = Newtonsoft.Json.Required.DisallowNull)]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
#else
    [JsonPropertyName("dateCreated")]
#endif
    [Required()]
    public required DateTimeOffset DateCreated
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the dateModified.
    /// </summary>
    /// <value>
    /// The dateModified.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("dateModified", Required = Newtonsoft.Json.Required.DisallowNull)]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
#else
    [JsonPropertyName("dateModified")]
#endif
    [Required()]
    public required DateTimeOffset DateModified
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the username.
    /// </summary>
    /// <value>
    /// The username.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("username", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string? Username
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the userRoleId.
    /// </summary>
    /// <value>
    /// The userRoleId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("userRoleId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string? RoleId
    {
        get;
        init;
    }

    string IHasId<string>.Id => this.StaffId;

    /// <summary>
    /// Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        StringBuilder __Builder = new StringBuilder();
        __Builder.Append(nameof(MatterParticipatingUserJson));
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
        builder.Append(nameof(StaffId));
        builder.Append(" = ");
        builder.Append(StaffId);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(CaseId));
        builder.Append(" = ");
        builder.Append(CaseId);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(DateCreated));
        builder.Append(" = ");
        builder.Append(DateCreated.ToString());
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(DateModified));
        builder.Append(" = ");
        builder.Append(DateModified.ToString());
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Username));
        builder.Append(" = ");
        builder.Append((Object?)Username);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(RoleId));
        builder.Append(" = ");
        builder.Append((Object?)RoleId);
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
        return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.StaffId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.CaseId)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateCreated)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateModified)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Username)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.RoleId);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterParticipatingUserJson? other)
    {
        return (object)this == other || ((base.Equals((JsonBase?)other) && EqualityComparer<string?>.Default.Equals(this.StaffId, other!.StaffId)) && EqualityComparer<string?>.Default.Equals(this.CaseId, other.CaseId)) && EqualityComparer<DateTimeOffset>.Default.Equals(this.DateCreated, other.DateCreated) && EqualityComparer<DateTimeOffset>.Default.Equals(this.DateModified, other.DateModified) && EqualityComparer<string?>.Default.Equals(this.Username, other.Username) && EqualityComparer<string?>.Default.Equals(this.RoleId, other.RoleId);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterParticipatingUserJson" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterParticipatingUserJson(MatterParticipatingUserJson original)
        : base(original)
    {
        this.StaffId = original.StaffId;
        this.CaseId = original.CaseId;
        this.DateCreated = original.DateCreated;
        this.DateModified = original.DateModified;
        this.Username = original.Username;
        this.RoleId = original.RoleId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterParticipatingUserJson" /> record.
    /// </summary>
    public MatterParticipatingUserJson()
    {
    }
}
