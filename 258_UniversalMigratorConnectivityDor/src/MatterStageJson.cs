namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Status of a case.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<MatterStageJson>))]
#endif
[Vibrance]
[DebuggerDisplay(JsonBase.DebuggerDisplay)]
public record MatterStageJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// Gets the caseStatusId.
    /// </summary>
    /// <value>
    /// The caseStatusId.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("caseStatusId", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string CaseStatusId
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the category.
    /// </summary>
    /// <value>
    /// The category.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("category", Required = Newtonsoft.Json.Required.DisallowNull)]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
#endif
    public required MatterStageJsonCategory Category
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the title.
    /// </summary>
    /// <value>
    /// The title.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.AllowNull)]
#endif
    public required string Title
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <value>
    /// The position.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.DisallowNull)]
#endif
    public required Int64 Position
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

    string IHasId<string>.Id => CaseStatusId;

    /// <summary>
    /// Gets the debugger display builder.
    /// </summary>
    /// <param name="Builder">The builder.</param>
    /// <returns>DisplayBuilder.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add((Object?)this.Category).Data.Add(this.Title);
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
        __Builder.Append(nameof(MatterStageJson));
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
        builder.Append(nameof(CaseStatusId));
        builder.Append(" = ");
        builder.Append(CaseStatusId);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Category));
        builder.Append(" = ");
        builder.Append(Category.ToString());
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Title));
        builder.Append(" = ");
        builder.Append((Object?)Title);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Position));
        builder.Append(" = ");
        builder.Append(Position.ToString());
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
        return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(CaseStatusId)) * -1521134295 + EqualityComparer<MatterStageJsonCategory>.Default.GetHashCode(Category)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Title)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(Position)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateCreated)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(DateModified);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterStageJson? other)
    {
        return (object)this == other || ((((((base.Equals((JsonBase?)other) && EqualityComparer<string?>.Default.Equals(CaseStatusId, other!.CaseStatusId)) && EqualityComparer<MatterStageJsonCategory>.Default.Equals(Category, other.Category)) && EqualityComparer<string?>.Default.Equals(Title, other.Title)) && EqualityComparer<Int64>.Default.Equals(Position, other.Position)) && EqualityComparer<DateTimeOffset>.Default.Equals(DateCreated, other.DateCreated)) && EqualityComparer<DateTimeOffset>.Default.Equals(DateModified, other.DateModified));
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterStageJson" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterStageJson(MatterStageJson original)
        : base(original)
    {
        this.CaseStatusId = original.CaseStatusId;
        this.Category = original.Category;
        this.Title = original.Title;
        this.Position = original.Position;
        this.DateCreated = original.DateCreated;
        this.DateModified = original.DateModified;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterStageJson" /> record.
    /// </summary>
    public MatterStageJson()
    {
    }
}
