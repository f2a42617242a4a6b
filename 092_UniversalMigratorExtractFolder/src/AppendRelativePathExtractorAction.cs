namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Adds a step to the relative path of the location, taken from the first valid source. With
/// <see cref="Append"/> the value is appended to the last step instead.
/// </summary>
public record AppendRelativePathExtractorAction : ExtractorAction
{
    public bool Append { get; init; }

    public ImmutableList<StringValueSource> Values { get; init; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddFlag(Append, nameof(Append));

    public override ExtractorActionResult? Invoke(ExtractorActionContext Context)
    {
        // No valid value leaves the path as it is.
        if (Values.GetValidValue(Context) is not { } Value)
            return null;

        var RelativePath = Context.Context.RelativePath;

        RelativePath = Append && RelativePath.Count > 0
            ? RelativePath.SetItem(RelativePath.Count - 1, RelativePath[^1] + Value)
            : RelativePath.Add(Value);

        return new()
        {
            NewContext = Context.Context with { RelativePath = RelativePath },
        };
    }
}
