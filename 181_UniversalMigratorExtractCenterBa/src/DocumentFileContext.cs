/*
 * Record holding a document's root id and type, its folder and object paths, its content and its
 * parent; the debugger display shows the content's runtime type name followed by the joined folder
 * path.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal record DocumentFileContext : DisplayRecord
{
	public required string RootId { get; init; }
	public required string RootType { get; init; }
	public required ImmutableArray<string> FolderPath { get; init; }
	public required ImmutableArray<object> ObjectPath { get; init; }
	public required object Content { get; init; }
	public required object Parent { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		DisplayBuilderRegion region = base.GetDebuggerDisplayBuilder(Builder).Type;
		string obj;
		// Null content sends null to the type slot instead of calling GetType on it.
		if (Content == null)
		{
			obj = null;
		}
		else
		{
			Type type = Content.GetType();
			obj = ((type == null) ? null : type.GetFriendlyName());
		}
		return region.Add(obj).Data.Add(FolderPath.JoinPath());
	}
}
