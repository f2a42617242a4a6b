/*
 * Creates or updates notes attached to contacts in the target system. After filtering to notes
 * whose parent is a contact, it reads each note's date, subject and description from the packet
 * and converts the description from plain text to HTML paragraphs. It then links the note to the
 * migrated person or company and sends it through the concurrency limiter.
 */
using HtmlAgilityPack;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class ContactNoteAgent : Agent<NotePacket, Include_ContactNote, JsonBase<long>>
{
	public required Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }
	public required Map_Id_To_ContactType ContactTypes { protected get; init; }
	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
	}

	protected override async Task<JsonBase<long>> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
	{
		// Target id of the parent contact, taken from the results of the earlier contact
		// migration.
		var parentId =
			StorageAccess.GetOrThrow(Input, ContactResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

		var parentType =
			ContactTypes.Id_To_Value.GetOrThrow(Input.Final.Parent.Id, FrameExceptions.MissingContact);

		var date =
			Input.Final.Date_Computed();

		var subject =
			Input.Final.Subject_Computed();

		var body =
			HtmlAgilityPack.Convert
			.FromTxtToHtml
			(
				Input.Final.Description_Computed(), HtmlNewLine.Paragraph
			);

		var request =
			new NoteCommand
			{
				Date = date,
				Subject = subject,
				Note = body,
				Archived = Input.Final.Status == PacketStatus.Deleted,
			}
			.WithMeta(Context.Logger, Input.Final, Users);

		// Person parents are linked through Client and companies through Company; any other kind
		// leaves both links unset.
		if (parentType == ContactPacketKind.Person)
			request =
				request with
				{
					Client =
						new()
						{
							Id = parentId
						}
				};
		else if (parentType == ContactPacketKind.Company)
			request =
				request with
				{
					Company =
						new()
						{
							Id = parentId
						}
				};

		// The frame's stored result id is passed with the command to the upsert call, and the
		// response becomes this agent's result.
		var jsonResult =
			await Concurrent_Http_Requests.InvokeAsync(() =>
				ApiClient.Note
				.UpsertAsync(Input.Result.Id, request)
			);

		return jsonResult;
	}
}
