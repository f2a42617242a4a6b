using Framework;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Data.ExternalProperties;
using CYNOVIA.Clio.Http.Operations;

using Microsoft.EntityFrameworkCore;

using System.Diagnostics;
using System.Text.Json;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents {
	internal class DocumentFileAgent: Agent<DocumentFilePacket
		, DocumentJson
		, Include_DocumentFile
	> {
		public required ContactSynchronizer ContactSync { protected get; init; }
		public required MatterSynchronizer MatterSync { protected get; init; }
		public required FolderSynchronizer FolderSync { protected get; init; }
		public required DocumentSynchronizer DocumentSync { protected get; init; }

		public required Map_Id_To_Result<ContactPacket
			, long
		> ContactResults { protected get; init; }

		public required Map_Id_To_Result<MatterPacket
			, long
		> MatterResults { protected get; init; }

		public required Map_Id_To_Result<DocumentCategoryPacket
			, long
		> DocumentCategoryResults { protected get; init; }

		public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket
		> Map_Id_To_DocumentFileId { protected get; init; }

		public required User_Rows UserRows { protected get; init; }

		protected override int Maximum_Concurrent_Groups() {
			base.Maximum_Concurrent_Groups();

			return 32;
		}

		protected override async Task<DocumentJson> InjectItemAsync( Frame<DocumentFilePacket> Input
			, ConcurrentInjectorAgent9Context Context
		) {
			DocumentJson? result = null;

			CachedApiClient? apiClient = ApiClients.DefaultClient;

			if (apiClient is null) {
				throw new NoValidApiClientException();
			}

			(long? Root_Id
				, FileSystemEntryParentType? Root_Type
			) = this.GetRootObjectIdType( Input
				, ( x )
					=> x.Final.Parent.Id
				, x
					=> x.Final.Parent.Id
				, Input.Final.Parent.Type
				, ContactResults
				, MatterResults
			);

			long? documentCategoryId = this.StorageAccess.GetIfPresentOrThrow( Input
				, DocumentCategoryResults
				, ( x )
					=> x.Final.DocumentCategory.Id
				, x
					=> x.Final.DocumentCategory.Id
			);

			var folderPath = SafeFilePath( ( (DocumentContentPacket)Input.Final ).Folder.SplitFolderName() );
			string filename = Input.Final.File.FileNameAndExtension( FileSystemEntryJsonValidator.Name_MaxLength );

			filename = SafeFileName( filename );

			Context.Logger.Information( "Creating path: {filename}", filename );

			var folderJsonPartial = await apiClient.FindOrCreateFolder.ByPath( Root_Id!.Value, Root_Type!.Value, folderPath )
				.InvokeAsync()
			;

			var documents = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();
			var uploaded = new HashSet<Frame<DocumentFileVersionPacket>>();

			using var context = ContextFactory();

			var query = context.Set<Frame<DocumentFileVersionPacket>>()
				.WhereRowIn( documents )
				.WhereStatusIsAvailable()
			;

			var documentFileVersionPackets = query
				.ToList()
			;

			Context.Logger.Information( "{Count}"
				, documentFileVersionPackets.Count
			);

			documentFileVersionPackets = documentFileVersionPackets
				.OrderByVersionAscending()
			;

			Frame<DocumentFileVersionPacket>? lastSelected = documentFileVersionPackets
				.AsEnumerable()
				.Reverse()
				.Where( x
					=> x.Result.Id.IsNotBlank()
				).FirstOrDefault()
			;

			if (lastSelected != null) {
				int index = documentFileVersionPackets.IndexOf( lastSelected );
				index += 1;

				uploaded.Add( documentFileVersionPackets.Take( index ) );

				Context.Logger.Information( [ "Selected {Table}.{Id}, that has already migrated.", " Row: {Row}" ]
					, MigrationDbContextTables.DocumentFileVersionPacket
					, lastSelected.Id
					, lastSelected.Row
				);
			}

			long? parent_Id = null;

			var parent_Type = FileSystemEntryParentType.Folder;

			long? contractMatterParent_Id = null;
			var contractMatterParent_Type = FileSystemEntryParentType.Folder;

			if (FileSystemEntryParentTypes.TryDetect( folderJsonPartial ) is { } detected) {
				parent_Id = detected.Item1;
				parent_Type = detected.Item2;

				contractMatterParent_Id = detected.Item1;
				contractMatterParent_Type = detected.Item2;
			}
			else {
				throw new NotImplementedException();
			}

			Exception? abortException = null;

			DocumentJson? @object = null;

			if (Input.Result.Id.IsNotBlank()) {
				if (Input.Result.Id.Parse().AsLong().TryGetValue( out long foundDocumentId )) {
					DocumentJson documentJson = await apiClient.Documents.GetItem.FromCacheOrWeb.WithId( foundDocumentId )
						.InvokeAsync();

					@object = documentJson;

					parent_Id = foundDocumentId;
					parent_Type = FileSystemEntryParentType.Document;
				} else {
					throw new UnparsableResultIdException();
				}
			}

			DateTimeOffset? received_At = null;

			foreach (Frame<DocumentFileVersionPacket> item in documentFileVersionPackets) {
				EasyProgressTracker tracker;

				await using var progress = ProgressTrackers.WithParameters( item, ContextFactory
					, GetType().GetFriendlyNameFull()
				).Create( out tracker );

				using ILogger logger = new ILogger[] {
					tracker.Log
					, Context.Logger
				}
					.Aggregate()
					.Build()
				;

				try {
					abortException = null;

					var created_At = Input.Final.Created.At
						?? documentFileVersionPackets.FirstOrDefault()?.Final.Created.At
					;

					var upated_At = Input.Final.Updated.At
						?? documentFileVersionPackets.LastOrDefault()?.Final.Updated.At
					;

					DateTimeOffset? itemReceived_At = item.Final.Date
						?? upated_At
					;

					if (itemReceived_At.HasValue) {
						var oldreceived_At = itemReceived_At.Value;
						itemReceived_At = DateTimeOffset.FromUnixTimeSeconds( oldreceived_At.ToUnixTimeSeconds() );
					}

					if (uploaded.Contains( item )) {
						tracker.Log.Warning( "Already uploaded, skipping." );
						received_At = itemReceived_At;
						continue;
					}

					var signature_SHA1 = item.Final.Meta_Signature_SHA1_GetOrCompute();

					item.Final.Meta.Signature.SHA1 = signature_SHA1;

					ExternalPropertyState external_Properties = @object?.External_Properties()
						?? new ExternalPropertyState()
					;

					external_Properties.SetValue( StandardExternalProperties.Created_At_Custom
						, created_At
					);

					external_Properties.SetValue( StandardExternalProperties.Updated_At_Custom
						, upated_At
					);

					external_Properties.SetValue( StandardExternalProperties.SHA1
						, signature_SHA1
					);

					var externalProperties = external_Properties.DeltaOperations();

					var author = "System";

					Frame<UserPacket> userPacket;
					var lastuser = new[] {
						item.Final.Created.OnBehalfOf.Id
						, item.Final.Created.By.Id
						, item.Final.Updated.By.Id
						, Input.Final.Created.OnBehalfOf.Id
						, Input.Final.Created.By.Id
						, Input.Final.Updated.By.Id
					}
						.WhereIsNotBlank()
						.Coalesce()
					!;

					if (UserRows.ById.TryGetValue( lastuser, out userPacket! )) {
						author = userPacket.Final.FullName_Computed();
					}

					// the version's own file name comes first, as the file name can change between versions
					var baseName = new[] {
						item.Final.File.Name
						, Input.Final.File.Name
					}
						.WhereIsNotBlank()
						.Coalesce()
					;

					var extension = new[] {
						item.Final.File.Extension
						, Input.Final.File.Extension
					}
						.WhereIsNotBlank()
						.Coalesce()
					;

					string filename1 = IFileNames.FileNameAndExtension( baseName
						, extension
						, FileSystemEntryJsonValidator.Name_MaxLength
					);

					filename1 = SafeFileName( filename1 );

					logger.Information( "Setting filename: {FileName}", filename1 );

					var documentMeta = new DocumentUploadRequest() {
						Name = filename1
						, Parent_Id = parent_Id
						, Parent_Type = parent_Type
						, External_Properties = externalProperties
						, Author = author
					};

					if (itemReceived_At.HasValue) {
						documentMeta.Received_At = itemReceived_At;
					}

					if (documentCategoryId!= null) {
						long value = documentCategoryId.Value;
						documentMeta.Document_Category_Id = value;
					}

					var lastupdatedModifiedById = new [] {
						item.Final.Updated.By.Id
						, item.Final.Created.By.Id

						, Input.Final.Updated.By.Id
						, Input.Final.Created.By.Id
					};

					var lastUser = ApiClients.BestOrAny( lastupdatedModifiedById )
						?? throw new InvalidOperationException( "no valid apiclient user" )
					;

					var startedAt = MigrationStartedAt.Value;

					if (filename.Length > CYNOVIA.Clio.Entities.Json.FileSystemEntryJsonValidator.Name_MaxLength) {
						throw new InvalidOperationException( $"File name is is greater than the api maximum {CYNOVIA.Clio.Entities.Json.FileSystemEntryJsonValidator.Name_MaxLength}, please retrieve manually and reupload. File ??" );
					}

					using Stream source = item.Final.Content.GetStream();

					const long largestDocumentSize = 1024L * 1024L * 1024L * 10L; /* 10gb */

					if (source.Length >= largestDocumentSize) {
						throw new InvalidOperationException( $"Files up to this size is unsupported by the clio api." );
					}

					logger.Information( "{Id}"
						, item.Id
					);

					var speet = Stopwatch.StartNew();

					var v = await lastUser.WithoutCaching.Documents.UploadItem.ByData( documentMeta, ()
							=> source
					)
						.InvokeAsync()
					;

					logger.Information( "{Elapsed}"
						, speet.StopElapsed()
					);

					@object = v ?? @object; // if we got no results, simply keep using the known document.

					parent_Id = @object?.Id;
					parent_Type = FileSystemEntryParentType.Document;

					result = @object;

					TrySetResultValues( item.Result, @object );
					TrySetResultValues( item.Result, @object?.Latest_Document_Version );

					received_At = itemReceived_At;
				}
				catch (Exception ex) {
					logger.Error( ex );
					tracker.Error( ex );
					abortException = ex;
				}

				if (abortException != null)
					break;
			}

			DocumentRequest documentUpdateRequest = new();
			{
				bool changed = false;

				if (@object != null) {
					if (@object.Received_At != received_At) {
						if (received_At.HasValue) {
							documentUpdateRequest.Received_At = received_At;
							changed = true;
						}
					}

					if (@object.Name != filename) {
						documentUpdateRequest.Name = filename;
						changed = true;
					}

					if (@object.Document_Category?.Id != documentCategoryId) {
						documentUpdateRequest.Document_Category_Id = documentCategoryId;
						changed = true;
					}

					if (@object.Parent?.Id != contractMatterParent_Id) {
						documentUpdateRequest.Parent_Id = contractMatterParent_Id;
						documentUpdateRequest.Parent_Type = contractMatterParent_Type;
						changed = true;
					}

					if (changed) {
						try {
							{
								Context.Logger.Information( @"Updating {DocumentUpdateRequest}", documentUpdateRequest );

								@object = await new RetryDocumentAction<DocumentJson>() {
									Action = async ( Token ) => await apiClient.WithoutCaching.Documents.UpdateItem.WithId( @object.Id )
									.ByData( documentUpdateRequest )
									.AsDataOrExceptionAsync( Token )
								}.InvokeAsync();
							}
						}
						catch (Exception ex) {
							ex.Ignore();

							abortException = ex;
						}
					}
				}

				if (abortException != null)
					Input.Error.SetOrClear( abortException );
			}

			return result!;
		}

		protected override IQueryable<Frame<DocumentFilePacket>> ActionPlanBuilder_ApplyFilter( IQueryable<Frame<DocumentFilePacket>> DbSet ) {
			return base.ActionPlanBuilder_ApplyFilter( DbSet )
				.Where( x
					=> false
					|| x.Final.Parent.Type == MigrationDbContextTables.MatterPacket
					|| x.Final.Parent.Type == MigrationDbContextTables.ContactPacket
				)
			;
		}
	}
}
