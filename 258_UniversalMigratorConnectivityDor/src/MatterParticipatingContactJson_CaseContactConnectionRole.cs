namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Role of a contact on a case.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<MatterParticipatingContactJson_CaseContactConnectionRole>))]
#endif
[Vibrance]
[DebuggerDisplay(JsonBase.DebuggerDisplay)]
public record MatterParticipatingContactJson_CaseContactConnectionRole : JsonBase, IHasId<string>
{
    /// <summary>
    /// Gets the roleOnCase.
    /// </summary>
    /// <value>
    /// The roleOnCase.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("roleOnCase", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string RoleOnCase
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the caseContactConnectionRoleId.
    /// </summary>
    /// <value>
    /// The caseContactConnectionRoleId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("caseContactConnectionRoleId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string CaseContactConnectionRoleId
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

    string IHasId<string>.Id => CaseContactConnectionRoleId;

    /// <summary>
    /// Gets the debugger display builder.
    /// </summary>
    /// <param name="Builder">The builder.</param>
    /// <returns>DisplayBuilder.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.RoleOnCase);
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
        __Builder.Append(nameof(MatterParticipatingContactJson_CaseContactConnectionRole));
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
        builder.Append(nameof(RoleOnCase));
        builder.Append(" = ");
        builder.Append(RoleOnCase);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(CaseContactConnectionRoleId));
        builder.Append(" = ");
        builder.Append(CaseContactConnectionRoleId);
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
        return ((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RoleOnCase)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(CaseContactConnectionRoleId)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateCreated)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateModified);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterParticipatingContactJson_CaseContactConnectionRole? other)
    {
        return (object)this == other || ((base.Equals((JsonBase?)other) && EqualityComparer<string?>.Default.Equals(RoleOnCase, other!.RoleOnCase)) && EqualityComparer<string?>.Default.Equals(CaseContactConnectionRoleId, other.CaseContactConnectionRoleId)) && EqualityComparer<DateTimeOffset>.Default.Equals(DateCreated, other.DateCreated) && EqualityComparer<DateTimeOffset>.Default.Equals(DateModified, other.DateModified);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterParticipatingContactJson_CaseContactConnectionRole" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterParticipatingContactJson_CaseContactConnectionRole(MatterParticipatingContactJson_CaseContactConnectionRole original)
        : base(original)
    {
        this.RoleOnCase = original.RoleOnCase;
        this.CaseContactConnectionRoleId = original.CaseContactConnectionRoleId;
        this.DateCreated = original.DateCreated;
        this.DateModified = original.DateModified;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterParticipatingContactJson_CaseContactConnectionRole" /> record.
    /// </summary>
    public MatterParticipatingContactJson_CaseContactConnectionRole()
    {
    }
}
