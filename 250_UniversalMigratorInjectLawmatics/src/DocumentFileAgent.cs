/*
 * Uploads one document file to the remote API, attached to a matter or contact that has already
 * been injected. The parent's remote id comes from the Matters map or, for contacts, from the
 * Contacts map through AgentHelpers. The file's version rows come from Map_Id_To_DocumentFileId.
 * The last available version in display order supplies the content stream. The upload response is
 * returned and also recorded on that version's result inside a progress tracker.
 */
namespace UniversalMigrator.Inject.Lawmatics.Agents;

using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class DocumentFileAgent
	: Agent<DocumentFilePacket, Include_DocumentFile, JsonBase>
{
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, PolymorphicResult> Contacts { protected get; init; }
	public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { get; init; }

	protected override async Task<JsonBase> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		JsonBase JsonResult = null!;

		DocumentFilePacket DocumentFile = Input.Final;
		// A result that already has an id means the file was injected earlier, so this returns
		// null and uploads nothing.
		if (!Input.Result.Id.IsBlank())
		{
			return JsonResult;
		}

		string Parent_Id = "";
		JsonType Parent_Type = default;
		if (DocumentFile.Parent.Type == MigrationDbContextTables.MatterPacket)
		{
			Parent_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
			Parent_Type = JsonType.Matter;
		}
		else if (DocumentFile.Parent.Type == MigrationDbContextTables.ContactPacket)
		{
			(Parent_Id, Parent_Type) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Parent.Id, Contacts);
		}

		StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type,
			MigrationDbContextTables.MatterPacket,
			MigrationDbContextTables.ContactPacket
		);

		// These are the version packet rows mapped to this file's id; the query below keeps only
		// the available ones.
		List<long> Included = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();
		using (MigrationDbContext Context2 = ContextFactory())
		{
			List<Frame<DocumentFileVersionPacket>> S1 = Context2.DbSet<DocumentFileVersionPacket>()
				.AsNoTracking()
				.WhereRowIn(Included)
				.WhereStatusIsAvailable()
				.ByDisplayOrder()
				.ToList()
				;

			// The list is sorted by display order, so this picks the version whose content gets
			// uploaded; Last throws if no available version remains.
			var ShiftedInput = S1.Last();

			EasyProgressTracker tracker;
			await using (ProgressTrackers.WithParameters(ShiftedInput, ContextFactory, this.GetType().GetFriendlyNameFull()).Create(out tracker))
			{
				DocumentFileUploadRequest request = new()
				{
					FolderPath = FolderNames.SplitFolderName(((DocumentContentPacket)Input.Final).Folder).ToArray().AsImmutableArray(),
					Name = IFileNames.FileNameAndExtension(Input.Final.File),
					GetStream = ShiftedInput.Final.Content.GetStream,
					Parent_Id = Parent_Id,
					Parent_Type = Parent_Type
				};
				var DocumentFile_Json = await AgentContext.ApiClient.DocumentFile.UploadAsync(request).DefaultAwait();
				JsonResult = DocumentFile_Json;

				// The response is stored on the chosen version's result, not on Input.Result.
				TrySetResultValues(ShiftedInput.Result, JsonResult);
			}
		}

		return JsonResult;
	}

}
