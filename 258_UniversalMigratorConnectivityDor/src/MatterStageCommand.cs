namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Matter status object used for updates.
/// </summary>
#if !INVALID
[Serializable]
#endif
#if NEWTONSOFTJSON
[Newtonsoft.Json.JsonObject()]
[JsonProcessingModifiesMutatesObject()]
#else
[JsonConverter(typeof(JsonConvert<MatterStageCommand>))]
#endif
[Vibrance]
public record MatterStageCommand : JsonCommandBase
{
    /// <summary>
    /// Gets the title.
    /// </summary>
    /// <value>
    /// The title.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.AllowNull)]
    [JsonRequire()]
#else
    [JsonPropertyName("title")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    [Length(MinimumLength = 1)]
    public Optional<String> Title
    {
        get;
        init;
    } = new Optional<string>();

    /// <summary>
    /// Gets the category.
    /// </summary>
    /// <value>
    /// The category.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("category", Required = Newtonsoft.Json.Required.AllowNull)]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [JsonRequire()]
#else
    [JsonPropertyName("category")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<MatterStageJsonCategory> Category
    {
        get;
        init;
    } = new Optional<MatterStageJsonCategory>();

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <value>
    /// The position.
    /// </value>
#if NEWTONSOFTJSON
    [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.Default)]
    [JsonRequire()]
#else
    [JsonPropertyName("position")]
    [JsonSerializeFormat(JsonNullValueHandling.IncludeOnParse)]
#endif
    public Optional<Int64> Position
    {
        get;
        init;
    } = new Optional<long>();

    /// <summary>
    /// Gets the next content.
    /// </summary>
    /// <returns>ExpandoObject.</returns>
    protected override System.Dynamic.ExpandoObject GetNextContent()
    {
        ImmutableHashSet<string> Fields = JsonFields.MatterStageJson;
        return base.GetNextContent().AddCustom<String>(this.Title, Fields, "title").AddCustom<MatterStageJsonCategory>(this.Category, Fields, "category").AddCustom<Int64>(this.Position, Fields, "position");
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
        __Builder.Append(nameof(MatterStageCommand));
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
        builder.Append(nameof(Title));
        builder.Append(" = ");
        builder.Append(Title);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Category));
        builder.Append(" = ");
        builder.Append(Category);
        builder.Append(',');
        builder.Append(' ');
        builder.Append(nameof(Position));
        builder.Append(" = ");
        builder.Append(Position);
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
        return ((((base.GetHashCode() * -1521134295 + EqualityComparer<Optional<string>>.Default.GetHashCode(this.Title)) * -1521134295) + EqualityComparer<Optional<MatterStageJsonCategory>>.Default.GetHashCode(this.Category)) * -1521134295) + EqualityComparer<Optional<long>>.Default.GetHashCode(this.Position);
    }
    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public virtual Boolean Equals(MatterStageCommand? other)
    {
        return (object)this == other || ((base.Equals((JsonCommandBase?)other) && EqualityComparer<Optional<string>>.Default.Equals(this.Title, other!.Title)) && EqualityComparer<Optional<MatterStageJsonCategory>>.Default.Equals(this.Category, other.Category)) && EqualityComparer<Optional<long>>.Default.Equals(this.Position, other.Position);
    }

    /// <summary>
    /// Protected constructor for cloning <see cref="MatterStageCommand" />.
    /// </summary>
    /// <param name="original">Original instance to clone</param>
    protected MatterStageCommand(MatterStageCommand original)
        : base(original)
    {
        this.Title = original.Title;
        this.Category = original.Category;
        this.Position = original.Position;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MatterStageCommand" /> record.
    /// </summary>
    public MatterStageCommand()
    {
    }
}
