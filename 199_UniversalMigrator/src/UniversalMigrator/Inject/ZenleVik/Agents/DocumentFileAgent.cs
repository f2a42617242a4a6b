/*
 * Migrates document files into matters. For each document it creates the document's metadata
 * through the API, or updates it if a document id was already stored. It then uploads the content
 * of each of the document's available versions, in display order. Creating a document can return
 * an upload URL that the first version uses; after that, each version gets its own URL by
 * inserting a document version. Versions are read through a separate context from ContextFactory,
 * which is disposed at the end, and the action-plan filter limits input to documents whose parent
 * is a matter.
 */
using Universal.Common;
using Universal.Common.Text;
using SlapdashCli;
using System.Collections.Immutable;
using System.Extensions;
using System.Linq.Expressions;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class DocumentFileAgent : Agent<DocumentFilePacket, Include_DocumentFile, DocumentFileJson>
{
	// Default
	public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

	// Local
	public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }

	protected override async Task<DocumentFileJson?> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient, UserJson User)
	{
		DocumentFileJson? Result = null;

		var MatterId = StorageAccess.GetOrThrow(Input, MatterResults, _ => _.Final.Parent!.Id);

		// A document with no mapped versions throws NoVersionsException; the same exception is
		// thrown at 46 when none are available.
		var VersionIds = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();
		if (VersionIds.Count == 0) throw new NoVersionsException();

		var Context2 = ContextFactory();

		try
		{
			var Versions = Context2.DbSet<DocumentFileVersionPacket>().AsNoTracking()
				.WhereRowIn(VersionIds)
				.WhereStatusIsAvailable()
				.ByDisplayOrder()
				.ToList();
			if (Versions.Count == 0) throw new NoVersionsException();

			string? Put_Url = null;
			ImmutableDictionary<string, string>? Put_Headers = null;
			string? Put_Result = null;

			// DocumentId is non-null only when an earlier result id parses as a long; null means
			// insert, otherwise update through the firm document endpoint.
			var DocumentId = Input.Result.Id.Parse().AsLong().TryGetValue();

			// 1) Insert metadata
			{
				var FileName = Input.Final.File.FileNameAndExtension();
				var SafeFileName = System.IO.FileSystem.SafeFileName(FileName);
				// The path joins the folder's split segments and then the sanitized file name; the
				// unsanitized name is only logged.
				string Path;
				{
					var Parts = new List<string>();
					Parts.AddRange(Input.Final.Folder.SplitFolderName());
					Parts.Add(SafeFileName);
					Path = Parts.JoinPathWeb();
				}
				Context.Logger.Information(@"Using {FileName} {Path}", FileName, Path);

				var Request = new DocumentFileCommand
				{
					Description = Input.Final.ReferenceCode,
					Path = Path,
					Filename = SafeFileName,
				};
				Request = AgentHelpers.WithMeta(Request, Context.Logger, Input.Final, Users);

				if (DocumentId is null)
				{
					Context.Logger.Information("Add metadata");
					var Response = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.MatterDocument(MatterId).InsertAsync(Request));
					Result = Response;
					if (Response is not null)
					{
						DocumentId = Response.Id;
						Put_Url = Response.Put_Url;
						Put_Headers = Response.Put_Headers;
						// The first version's result is an aggregate id built from "PutResult" and
						// the document id, while later versions store the version response id
						// (121).
						Put_Result = Frame.AggregateId("PutResult", $"{Response.Id}");
					}
				}
				else
				{
					Context.Logger.Information("Update metadata");
					await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.FirmDocument().UpdateAsync(DocumentId.Value, Request));
				}
			}

			{
				// If the insert returned null, DocumentId stays null, so no versions are uploaded
				// and Result is null.
				if (DocumentId is not null)
				{
					Context.Logger.Information("Versions {Count}", Versions.Count);

					// Versions already completed are excluded and only counted in the log.
					var Versions_All = Versions.SkipCompleted(out var Versions_Skipped);
					Context.Logger.Information("Versions Skipped {Count}", Versions_Skipped.Count);

					foreach (var Version in Versions_All)
					{
						await using var Progress = ProgressTrackers.WithParameters(Version, ContextFactory, GetType().GetFriendlyNameFull()).Create(out var X);

						try
						{
							Context.Logger.Information("Version {Id}", Version.Id);

							// 1) Prepare upload url
							if (Put_Url is null)
							{
								var VersionRequest = AgentHelpers.WithMeta(new DocumentVersionCommand(), Context.Logger, Version.Final, Users);
								var VersionResponse = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.DocumentVersion(DocumentId.Value).InsertAsync(VersionRequest));

								if (VersionResponse is not null)
								{
									Put_Url = VersionResponse.Put_Url;
									Put_Headers = VersionResponse.Put_Headers;
									Put_Result = $"{VersionResponse.Id}";
								}
							}

							// 2) Put content
							if (Put_Url is not null && Put_Headers is not null && Put_Result is not null)
							{
								await Concurrent_Http_Requests.InvokeAsync(async ValueTask () =>
								{
									Func<CancellationToken, Task<bool>> Put_Action = _ => ApiClient.DocumentContent.UploadAsync(Put_Url, Put_Headers, Version.Final.Content.GetStream);
									await Put_Action.WithActionAsync().InvokeAsync();
									// The result is recorded only after the upload action has
									// completed.
									SetResultValues(Version.Result, Put_Result);
								});
							}
							else
								throw new InvalidOperationException("Did not receive instructions to upload blob content");

							Put_Url = null;
							Put_Headers = null;
							Put_Result = null;

							Version.Action.Group = Context.Action_Group_Success;
						}
						catch (Exception e)
						{
							Version.Action.Group = Context.Action_Group_Failure;
							Context.Logger.Error(e);
							X.Error(e);
							// The first failed version stops the remaining versions, but the
							// document's Result is still returned.
							break;
						}
					}
				}
			}
		}
		finally
		{
			// Disposed on every path, including the NoVersionsException thrown inside the try.
			Context2?.Dispose();
		}

		return Result;
	}

	protected override IQueryable<Frame<DocumentFilePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFilePacket>> DbSet)
	{
		var X = base.ActionPlanBuilder_ApplyFilter(DbSet);

		//Filter by matter
		X = X.Where(_ => _.Final.Parent!.Type == MigrationDbContextTables.MatterPacket);

		return X;
	}
}
