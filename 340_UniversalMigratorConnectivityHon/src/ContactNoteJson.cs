/*
 * Immutable record for a note on a contact, carrying its title, text, timestamps and creator.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Honeybook
{
	public record ContactNoteJson
		: JsonBase
	{
		public string Contact_Id { get; init; }
		public string Title { get; init; }
		public string Text { get; init; }
		public DateTimeOffset Created_At { get; init; }
		public DateTimeOffset Updated_At { get; init; }
		/// <summary>
		/// Creator is typed as the base record, so it exposes only JsonBase members.
		/// </summary>
		public JsonBase Creator { get; init; }

		/// <summary>
		/// Extends the base debugger display by adding the note title as data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Title);
		
	}
}
