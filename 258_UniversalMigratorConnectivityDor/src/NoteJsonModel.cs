/*
 * Provides parent-type names and a note record that names its parent by ParentId and ParentType
 * and adds Message to its debugger display.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public static class NoteJsonParentTypes
{
	/// <summary>
	/// nameof makes each value equal its property name, for example "Contact".
	/// </summary>
	public static string Contact { get; } = nameof(Contact);
	public static string Matter { get; } = nameof(Matter);
}
public record NoteJson : JsonBase, IHasId<string>, IHasParentId
{
	public string NoteId { get; init; }
	public string ParentId { get; init; }
	public string ParentType { get; init; }
	/// <summary>
	/// Exposed only through IHasId&lt;string&gt;, mapping the shared Id to NoteId.
	/// </summary>
	string IHasId<string>.Id => NoteId;
	public string Type { get; init; }
	public string Message { get; init; }
	public string UserName { get; init; }
	public DateTimeOffset DateCreated { get; init; }
	public DateTimeOffset DateModified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Message);
	}
}
