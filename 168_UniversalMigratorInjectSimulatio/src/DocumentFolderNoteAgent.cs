/*
 * Simulates injecting notes attached to document folders. The query filter keeps only notes whose
 * parent type is the document folder table. Each remaining note must have some content and a
 * folder found in Folders before it is accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class DocumentFolderNoteAgent
	: Agent<NotePacket, Include_DocumentFolderNote>
{
	// agent 'parameters'

	public required Map_Id_To_Result<DocumentFolderPacket, string> Folders { protected get; init; }

	// agent implementation

	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
	  => base.ActionPlanBuilder_ApplyFilter(DbSet)
	    .Where(x => x.Final.Parent.Type == MigrationDbContextTables.GetTableNameForPacket<DocumentFolderPacket>());

	protected override Task<string> InjectItemAsync(
		Frame<NotePacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		// The plain text and then the HTML description are the candidates, and blank ones are
		// dropped before coalescing.
		var Text = StringExtensions.Coalesce(new[]
		{
			Input.Final.Description.Text,
			Input.Final.Description.Html,
		}.WhereIsNotBlank());

		// A subject is demanded only when the description is also blank, so a note with a blank
		// subject but body text passes.
		if (StringExtensions_NullAndEmpty.IsBlank(Input.Final.Subject) && StringExtensions_NullAndEmpty.IsBlank(Text))
			Require(Input, Input.Final.Subject, x => x.Final.Subject);

		// Uses GetOrThrow, not the GetIfPresentOrThrow used by the activity agents.
		StorageAccess.GetOrThrow(Input, Folders, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
		
		return Task.FromResult(Accept(Input));
	}
}
