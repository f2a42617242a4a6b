namespace UniversalMigrator.Extract.LandeDex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Api;

/// <summary>
/// The agent responsible for migrating all <see cref="NotePacket"/>.
/// </summary>
internal class NoteAgent : Agent<NoteJson, Include_Any>
{
	/// <summary>
	/// Gets the inclusion criteria for contact notes.
	/// </summary>
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	/// <summary>
	/// Gets the inclusion criteria for matter notes.
	/// </summary>
	public required Include_MatterNote Include_MatterNote { protected get; init; }

	/// <summary>
	/// Gets the inclusion criteria for document file notes.
	/// </summary>
	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	/// <summary>
	/// Gets the query manager for notes.
	/// </summary>
	public required NoteApiQuery Cache { protected get; init; }

	/// <inheritdoc />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		NoteJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		var id = GetNoteId(Input.Id);

		// Both start as unknown so a note from an unrecognised table still carries a defined
		// parent id and kind into the inclusion check.
		var parentTargetId = data.Unknown;
		var parentTargetKind = data.Unknown;

		// The table name decides which id converter runs on ParentId; the same raw number maps to
		// a matter, contact or document file id depending on it.
		if (Input.AssocTable.AsText().Equals(TableEndpointNames.Binder))
		{
			parentTargetId = GetBinderId(Input.ParentId);
			parentTargetKind = MigrationDbContextTables.MatterPacket;
		}
		else if (Input.AssocTable.AsText().Equals(TableEndpointNames.Client))
		{
			parentTargetId = GetClientId(Input.ParentId);
			parentTargetKind = MigrationDbContextTables.ContactPacket;
		}
		else if (Input.AssocTable.AsText().Equals(TableEndpointNames.DocumentFile))
		{
			parentTargetId = GetDocumentFileId(Input.ParentId);
			parentTargetKind = MigrationDbContextTables.DocumentFilePacket;
		}

		// The note is dropped only when no note kind includes its parent kind, so a note whose
		// table matched none of the three keeps the unknown kind and is kept only if some criteria
		// include that kind.
		if (!Include_ContactNote.Includes_Parent(parentTargetKind) &&
		    !Include_MatterNote.Includes_Parent(parentTargetKind) &&
		    !Include_DocumentFileNote.Includes_Parent(parentTargetKind))
			yield break;

		var note = new NotePacket
		{
			Id = id,
			Description = TextMember.FromText(Input.NoteText),
			Date = new DateTime(Input.NoteDate, Input.NoteTime, DateTimeKind.Utc),
			Parent = PolymorphicIds.From(parentTargetId, parentTargetKind)
		}.AddSource(origin => origin
			.Content = Serialize(Input));

		// Only a note that passes CreateIfValid is yielded; otherwise nothing is produced for this
		// input.
		if (note.CreateIfValid() is { } noteFrame)
			yield return noteFrame;
	}

	/// <inheritdoc />
	protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
