using System.Text.Json;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public abstract record CreateEntityExtractorAction : ExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected abstract IEnumerable<Frame> CreateEntities(ExtractorActionContext Context);

    /// <inheritdoc />
    public override ExtractorActionResult Invoke(ExtractorActionContext Context) => new()
    {
        Frames = CreateEntities(Context).WhereIsNotNull().ToImmutableArray()
    };

    /// <inheritdoc />
    [Pure]
    protected string GetExtraContent(ExtractorActionContext Input) => Input.Context.FullPath;

    /// <inheritdoc />
    [Pure]
    protected string GetSourceContent(ExtractorActionContext Input) => ConfiguredJsonSerializers.NamedEnums.Serialize(Input.Context);

    /// <inheritdoc />
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreateEntityExtractorAction));
        Builder.Append(" {");
        if (PrintMembers(Builder)) { Builder.Append(" "); }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    /// <inheritdoc />
    public override int GetHashCode() => base.GetHashCode();

    /// <inheritdoc />
    public virtual bool Equals(CreateEntityExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
