namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Note for a matter.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<NoteCommand>))]
#endif
[Vibrance]
public record NoteCommand : JsonCommandBase
{
    /// <summary>
    /// Gets the userName.
    /// </summary>
    /// <value>
    /// The userName.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("username", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("username")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<String?> UserName
    {
        get;
        init;
    } = new Optional<string?>();

    /// <summary>
    /// Gets the message.
    /// </summary>
    /// <value>
    /// The message.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("message", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("message")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<String?> Message
    {
        get;
        init;
    } = new Optional<string?>();

    /// <summary>
    /// Gets the parentType.
    /// </summary>
    /// <value>
    /// The parentType.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("parentType", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("parentType")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<String?> ParentType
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
        return base.GetNextContent().AddCustom<String?>(this.Message, "message").AddCustom<String?>(this.UserName, "username").AddCustom<String?>(this.ParentType, "parentType");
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
        __Builder.Append(nameof(NoteCommand));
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
        builder.Append(nameof(UserName));
        builder.Append(" = ");
        builder.Append(UserName);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Message));
        builder.Append(" = ");
        builder.Append(Message);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(ParentType));
        builder.Append(" = ");
        builder.Append(ParentType);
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
        return (((((base.GetHashCode() * -1521134295) + EqualityComparer<Optional<string?>>.Default.GetHashCode(this.UserName)) * -1521134295) + EqualityComparer<Optional<string?>>.Default.GetHashCode(this.Message)) * -1521134295) + EqualityComparer<Optional<string?>>.Default.GetHashCode(this.ParentType);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(NoteCommand? other)
    {
        return (object)this == other || ((base.Equals((JsonCommandBase?)other) && EqualityComparer<Optional<string?>>.Default.Equals(this.UserName, other!.UserName)) && EqualityComparer<Optional<string?>>.Default.Equals(this.Message, other.Message)) && EqualityComparer<Optional<string?>>.Default.Equals(this.ParentType, other.ParentType);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="NoteCommand" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected NoteCommand(NoteCommand original)
        : base(original)
    {
        this.UserName = original.UserName;
        this.Message = original.Message;
        this.ParentType = original.ParentType;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NoteCommand" /> record.
    /// </summary>
    public NoteCommand()
    {
    }
}
