/*
 * Records that model a document version and the pieces of its upload as immutable JSON data:
 * DocumentVersionJson holds file metadata and optional lists of MultipartJson parts and
 * PutHeaderJson name/value pairs. Each record overrides GetDebuggerDisplayBuilder by calling the
 * base builder first and then appending its own fields, so debugger text stacks from the base type
 * down.
 */
using System.Collections.Immutable;
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Json;
public partial record DocumentVersionJson : JsonBase<long, DocumentVersionJson>
{
	public required long Document_Id { get; init; }
	public DateTimeOffset? Received_At { get; init; }
	public required string UuId { get; init; }
	public required string Put_Url { get; init; }
	public required bool Fully_Uploaded { get; init; }
	public required string FileName { get; init; }
	public required long Size { get; init; }
	public long? Version_Number { get; init; }
	public required string Content_Type { get; init; }
	/// <summary>
	/// Nullable ImmutableArray, so a missing list (null) stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<PutHeaderJson>? Put_Headers { get; init; }
	public ImmutableArray<MultipartJson>? Multiparts { get; init; }
	public DocumentCreatorJson? Creator { get; init; }
	/// <summary>
	/// Size / 1024 is integer division, so 1500 bytes shows "1kb" and anything under 1024 shows
	/// "0kb". The version prefix is added only when Version_Number has a value.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FileName)
		.Postfix.Add($"{Size / 1024}kb")
		.If(Version_Number.HasValue, Then => Then.Prefix.Add($"Version {Version_Number}"));
}
public record MultipartJson : JsonRecord
{
	public required long Part_Number { get; init; }
	public required string Put_Url { get; init; }
	public ImmutableArray<PutHeaderJson>? Put_Headers { get; init; }
	/// <summary>
	/// The part number fills the Id slot and the URL the Data slot.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Part_Number)
		.Data.Add(Put_Url)
	;
}
public record PutHeaderJson : JsonRecord
{
	public required string Name { get; init; }
	public required string Value { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddMapping(Name, Value)
	;
}
