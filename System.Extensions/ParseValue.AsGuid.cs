namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a GUID, e.g. "0f8fad5b-d9cb-469f-a165-70867728950e".
	/// </summary>
	public static StructParserContext<GuidParser, Guid> AsGuid(this ParseValue This) => new(This, GuidParser.Default);
}

/// <summary>
/// Reads a GUID in any of the forms <see cref="Guid.TryParse(string?, out Guid)"/> accepts.
/// </summary>
public record GuidParser : IStructParser<Guid>
{
	public static GuidParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out Guid Result) => Guid.TryParse(Input, out Result);
}
