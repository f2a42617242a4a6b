namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Connection between a contact and a case.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<MatterParticipatingContactJson_CaseContactConnection>))]
#endif
[Vibrance]
public record MatterParticipatingContactJson_CaseContactConnection : JsonBase, IHasId<string>
{
    /// <summary>
    /// Gets the caseContactConnectionId.
    /// </summary>
    /// <value>
    /// The caseContactConnectionId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("caseContactConnectionId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string CaseContactConnectionId
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the contactId.
    /// </summary>
    /// <value>
    /// The contactId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("contactId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string ContactId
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

    string IHasId<string>.Id => CaseContactConnectionId;

    /// <summary>
    /// Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        StringBuilder __Builder = new StringBuilder();
        __Builder.Append(nameof(MatterParticipatingContactJson_CaseContactConnection));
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
        builder.Append(nameof(CaseContactConnectionId));
        builder.Append(" = ");
        builder.Append(CaseContactConnectionId);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(ContactId));
        builder.Append(" = ");
        builder.Append(ContactId);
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
        return ((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(CaseContactConnectionId)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(ContactId)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateCreated)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateModified);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterParticipatingContactJson_CaseContactConnection? other)
    {
        return (object)this == other || ((base.Equals((JsonBase?)other) && EqualityComparer<string?>.Default.Equals(CaseContactConnectionId, other!.CaseContactConnectionId)) && EqualityComparer<string?>.Default.Equals(ContactId, other.ContactId)) && EqualityComparer<DateTimeOffset>.Default.Equals(DateCreated, other.DateCreated) && EqualityComparer<DateTimeOffset>.Default.Equals(DateModified, other.DateModified);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterParticipatingContactJson_CaseContactConnection" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterParticipatingContactJson_CaseContactConnection(MatterParticipatingContactJson_CaseContactConnection original)
        : base(original)
    {
        this.CaseContactConnectionId = original.CaseContactConnectionId;
        this.ContactId = original.ContactId;
        this.DateCreated = original.DateCreated;
        this.DateModified = original.DateModified;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterParticipatingContactJson_CaseContactConnection" /> record.
    /// </summary>
    public MatterParticipatingContactJson_CaseContactConnection()
    {
    }
}
