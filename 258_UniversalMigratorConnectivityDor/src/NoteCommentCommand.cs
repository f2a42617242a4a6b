/*
 * Builds note-comment command content: the base content, then Message and UserName, each keyed by
 * its property name.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record NoteCommentCommand : JsonCommandBase
{
	/// <summary>
	/// Both start as fresh Optional instances rather than null.
	/// </summary>
	public Optional<string> UserName { get; init; } = new();
	public Optional<string> Message { get; init; } = new();

	protected override ExpandoObject GetNextContent()
	{
		return base.GetNextContent()
			.AddCustom(Message, nameof(Message))
			.AddCustom(UserName, nameof(UserName));
	}
}
