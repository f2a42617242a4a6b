/*
 * Immutable note record holding its timestamps, ids and text, which adds its id and text to the
 * debugger display built by its base record.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Represents a note. 
/// </summary>
public record NoteJson : DisplayRecord
{
	public DateTimeOffset Created
	{
		get;
		init;
	} = default;

	public DateTimeOffset Modified
	{
		get;
		init;
	} = default;

	public string NoteId
	{
		get;
		init;
	} = "";

	public string NoteText
	{
		get;
		init;
	} = "";

	public string NoteTypeId
	{
		get;
		init;
	} = "";

	/// <summary>
	/// The base builder runs first, then NoteId joins the id part and NoteText the data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(NoteId)
		.Data.Add(NoteText);
}
