/*
 * Uploads a document file's content into its parent matter's resources by trying the file's stored
 * versions newest first until one upload succeeds. The matter id comes from the stored result of
 * the parent matter. The version rows come from the map from document file to version, and those
 * rows are read from the database without tracking. A version counts as done once its result
 * carries an id, and if any version is already done nothing is uploaded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class DocumentFileAgent :
	Agent<DocumentFilePacket, Include_DocumentFile>
{
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }

	protected override async Task<object?> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		ResourceJson? response = null;
		if(ApiClients.DefaultClient is ApiClient client)
		{
			var matterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent!.Id, x => x.Final.Parent!.Id);
			var endpoint = client.Resources(matterId);
			var paths = FolderNames.SplitFolderName(Input.Final.Folder);

			var versionRows = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();
			using(var context = ContextFactory())
			{
				var allVersions = context.DbSet<DocumentFileVersionPacket>().AsNoTracking()
					.WhereRowIn(versionRows).WhereStatusIsAvailable()
					.ToList().OrderByVersionDescending();

				// A non-blank result id marks a version as uploaded on an earlier run.
				var availableVersions = allVersions.Where(x => x.Result.Id.IsNotBlank());

				var versionsCompleted = availableVersions.Select(x => x.Row).ToHashSet();

				// Uploading only when no version is done keeps a rerun from adding the same file
				// twice.
				if(versionsCompleted.IsEmpty())
				{
					//Upload versions newest first, stopping at the first one that succeeds
					foreach(var docFileVersion in allVersions)
					{
						await using(ProgressTrackers.WithParameters(docFileVersion, ContextFactory, GetType().GetFriendlyNameFull()).Create(out var progress))
						{

							try
							{
								var file = new ResourceUploadRequest
								{
									FileName = Input.Final.File.Name,
									FileNameExtension = Input.Final.File.Extension,
									ContentStream = docFileVersion.Final.Content.GetStream
								};

								var meta = new DocumentCommand().WithMeta(docFileVersion);
								response = await endpoint.UploadAsync(paths, file, meta).DefaultAwait();

								// The returned resource id is stored on the version's result; a
								// null response leaves a null id.
								TrySetResultValues(docFileVersion.Result, response?.ResourceId);
								versionsCompleted.Add(docFileVersion.Row);
								// After the first success the loop stops. A failed version is
								// logged and the next older one is tried, and if every version
								// fails the response stays null.
								break;
							}
							catch(Exception ex)
							{
								Context.Logger.Error(ex);
								progress.Error(ex);
							}
						}
					}
				}
			}
		}
		// Null when there is no default client, when a version was already done, or when every
		// upload failed.
		return response;
	}
	protected override IQueryable<Frame<DocumentFilePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFilePacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent!.Type == MigrationDbContextTables.MatterPacket);
}
