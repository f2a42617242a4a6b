/*
 * Walks matters exposed by the LexWorkplace API and turns their documents, folders, versions,
 * notes and emails into packets. GetItemsAsync streams filtered matter contexts, and
 * ConvertItemAsync sends each context to the overload that matches its Content type. Each overload
 * yields its packet first and then whatever the matching Include component yields. The private
 * Extract helpers page through API endpoints via GetEntities and wrap each result with
 * Context.Next, producing child contexts that carry the API client and path. Matters is shared by
 * the listing stage and by the folder and note converters, which emit nothing for items whose
 * matter is not found there.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using EvleNix.Agents;
using EvleNix.Connectivity.LexWorkplace;
using EvleNix.Connectivity.LexWorkplace.Endpoints;
using EvleNix.Data.Formats;
using EvleNix.Storage;

namespace EvleNix.Extract.LexWorkplace.Agents;
#pragma warning disable CS0162
#pragma warning disable CS0168
#pragma warning disable CS0219

using static GetInputExtensions;
using static InputContextExtensions;
using TInclude = Include_Any;

partial class DocumentTreeAgent : Agent<DocumentTreeContext, TInclude>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	/// <summary>
	/// Both folder converters pass each DocumentFolderPacket here and re-yield every object it
	/// returns, right after the packet itself.
	/// </summary>
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }

	/// <summary>
	/// Receives each DocumentFilePacket after it has been yielded; everything it returns follows
	/// that packet in the output.
	/// </summary>
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }

	/// <summary>
	/// Receives each DocumentFileVersionPacket while the version download is still open, so its
	/// output is produced before the downloaded file is disposed.
	/// </summary>
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

	/// <summary>
	/// Resolves the local cache location for a version download and decides, through
	/// CheckCachePath, whether a cached URL replaces the downloaded path.
	/// </summary>
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// Caches matters during listing and answers GetByChildAsync lookups; a null lookup result
	/// makes the folder and note converters yield nothing.
	/// </summary>
	public required MatterCache Matters { protected get; init; }

	/// <summary>
	/// Id filter loaded from CSV; IsMatterIncluded maps each matter id through GetMatterId before
	/// asking it.
	/// </summary>
	public required Filter_Ids_FromCsv<MatterPacket> MatterFilter { protected get; init; }

	/// <summary>
	/// Queried with the agent's API client while converting DocumentFolderDataJson; the FirstName
	/// of the result fills both the created and modified names.
	/// </summary>
	public required GroupUserCache_ByName GroupUserCache_ByName { protected get; init; }

	public required DocumentTreeAgentDownloadLimiter DownloadLimiter { protected get; init; }

	/// <summary>
	/// Limits how many items are converted at once to the web-request level, because conversions
	/// call the API and download files.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	    => AgentConcurrency.WebRequests;

	/// <summary>
	/// Pattern matches on Input.Content and takes the first matching case. Content of any other
	/// type leaves Output as the empty sequence, so the item produces no output.
	/// </summary>
	protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var Output = AsyncEnumerable.Empty<object>();
		switch (Input.Content)
		{
			case DocumentFileJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case DocumentFolderJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case DocumentVersionJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case NoteEntryJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case EmailJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case DocumentFolderDataJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
            case Frame input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			// Exceptions carried as content are yielded unchanged rather than converted.
			case Exception input:
				Output = ConvertItemToExceptionAsync(input, Input, InputContext, AgentContext);
				break;
		}

		return Output;
	}

	/// <summary>
	/// Frames that are already built are passed through as they are.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return Input;
	}

	protected async IAsyncEnumerable<object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return Input;
		await Task.CompletedTask;
	}

	/// <summary>
	/// Lists matters through the matter endpoint. GetItems receives IsAnyIdIncluded as Filter,
	/// IsMatterIncluded as the per-MatterJson Filter_Input, and Matters as the cache it fills.
	/// </summary>
	protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Item in GetItems<MatterJson, DocumentTreeContext>(context => context.ApiClient.MatterContext.GetAsync(Token: Token), Filter: IsAnyIdIncluded, Cache: Matters, Filter_Input: IsMatterIncluded))
		{
			yield return Item;
		}
	}

	#region DOCUMENT EXTRACTORS

	/// <summary>
	/// Reads the id through the IdRecord&lt;long&gt; view and maps it with GetMatterId so that it
	/// matches the form of the CSV ids.
	/// </summary>
	private bool IsMatterIncluded(MatterJson x)
		=> MatterFilter.IsIdIncluded(GetMatterId(((IdRecord<long>)x).Id));

	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolderDataJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// The null-conditional cast passes a null id when DocumentFolder is missing. Only folders
		// whose matter is found in Matters produce output.
		var Matter = await Matters.GetByChildAsync(GetMatterId(((IdRecord<long>)Input.DocumentFolder)?.Id), InputContext.Token).AnyContext();
		if (Matter == null)
		{
			yield break;
		}

		// Version takes the first non-null of ModifiedDate, parsed ClientModifiedDateUTC,
		// CreatedDate and parsed CreatedDateUtc. For example, with ModifiedDate null and
		// ClientModifiedDateUTC "1700", Version is 1700.
		var Output = new DocumentFolderPacket()
		{
			Id = Family.Id,
			Kind = Agents.DocumentFolder,
			Version = Input.ModifiedDate ?? ParsableExtensions.Parse<long>(Input.ClientModifiedDateUTC) ?? Input.CreatedDate ?? ParsableExtensions.Parse<long>(Input.CreatedDateUtc),
			IsDeleted = Input.IsDeleted == true,
			Subject = Input.Name,
			Description = Input.TypeCode,
			CreatedBy_Name = (await GroupUserCache_ByName.GetAsync(AgentContext.ApiClient, InputContext.Token))?.FirstName,
			ModifiedBy_Name = (await GroupUserCache_ByName.GetAsync(AgentContext.ApiClient, InputContext.Token))?.FirstName,
			CreatedDate = BuildInteger(Input.CreatedDate ?? ParsableExtensions.Parse<long>(Input.CreatedDateUtc)),
			ModifiedDate = BuildInteger(Input.ModifiedDate ?? ParsableExtensions.Parse<long>(Input.ClientModifiedDateUTC)),
		};

		// The folder packet comes before its include output, so consumers see the folder before
		// its related records.
		yield return Output;

		foreach (var x in Include_DocumentFolder.Yield(Input, Context, InputContext, AgentContext, Output))
		{
			yield return x;
		}

		await Task.CompletedTask;
	}

	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolderJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// Looks the matter up by document group kind and the context's folder id. The ! requires
		// the context to carry DocumentContent_Folder, whose IncludedDate also becomes
		// ExpiredDate.
		var Matter = await Matters.GetByChildAsync(GroupKind.Document, Context.DocumentContent_Folder!.Id, InputContext.Token).AnyContext();
		if (Matter == null)
		{
			yield break;
		}


		// This Version chain ends in Input.Id and then 0, so the packet always gets a number.
		var Output = new DocumentFolderPacket()
		{
			Id = Family.Id,
			Kind = Agents.DocumentFolder,
			Version = Input.ModifiedDate ?? Input.CreatedDate ?? Parse<long>(Input.ModifiedDateUtc) ?? Input.Id ?? 0,
			IsDeleted = Input.IsDeleted == true,
			Subject = GetViewUrl(Input),
			ExpiredDate = Context.DocumentContent_Folder.IncludedDate,
			Description = Input.Name,
			CreatedBy_Name = Input.CreatedBy,
			ModifiedBy_Name = Input.ModifiedBy,
			CreatedDate = BuildInteger(Input.CreatedDate ?? Parse<long>(Input.CreatedDateUtc)),
			ModifiedDate = BuildInteger(Input.ModifiedDate ?? Parse<long>(Input.ModifiedDateUtc)),
		};

		yield return Output;

		foreach (var x in Include_DocumentFolder.Yield(Input, Context, InputContext, AgentContext, Output))
		{
			yield return x;
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// File packets need no matter lookup and are emitted for every input. The context must carry
	/// DocumentContent_File, and ScanText is copied from the context rather than from the JSON.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{

		var Output = new DocumentFilePacket()
		{
			Id = Family.Id,
			Kind = Agents.DocumentFile,
			Version = Input.Version ?? 0,
			IsDeleted = Input.IsDeleted == true,
			Subject = GetViewUrl(Input),
			ExpiredDate = Context.DocumentContent_File!.IncludedDate,
			Description = Input.Name,
			CreatedBy_Name = Input.CreatedBy,
			ModifiedBy_Name = Input.ModifiedBy,
			Filepath = Input.FilePath,
			ScanText = Context.DocumentContent_DocuScanText,
			Specifier = Input.FileExtension,
			Filesize = Input.FileSize,
			CreatedDate = BuildInteger(Input.CreatedDate ?? Parse<long>(Input.CreatedDateUtc)),
			ModifiedDate = BuildInteger(Input.ModifiedDate ?? Parse<long>(Input.ModifiedDateUtc)),
		};

		yield return Output;

		foreach (var x in Include_DocumentFile.Yield(Input, Context, InputContext, AgentContext, Output))
		{
			yield return x;
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Downloads the version content. The await using block closes only after the packet and its
	/// include output have been yielded, so the file is still open while they are consumed.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentVersionJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{

		await using (var Context_File = await AgentContext.ApiClient.DocumentFileVersion.DownloadAsync(Context.DocumentContent_Document?.Id, Input.VersionId, InputContext.Token).AnyContext())
		{
			var Context_Path = Context_File.FilePath;

			// The cache path is disposed when the block ends; GetElementId supplies the matter and
			// document ids for the cache arguments.
			using var LocalCachePath = Include_DocumentContent_CachePath.GetCachePath(Context_File, Context);

			// Chooses whether the downloaded path is recorded as SourceCachePath or as
			// OriginalSourceCachePath; with true it goes to SourceCachePath.
			var fix = true;

			#region CACHE

			var CacheSubpath = "Document File";

			// These ids, together with the subpath, identify the cache entry that CheckCachePath
			// checks for this version.
			var CacheArguments = new Dictionary<string, string>()
			{
			    { "Version Identifier", Input.VersionId },
				{ "Matter Identifier", LocalCachePath.GetElementId("Matter") },
				{ "Document Identifier", LocalCachePath.GetElementId("Document") },
			};

			#endregion

			// A non-null URL makes the packet's Accessor_Source the URL with no subpath. A null
			// result falls back to the downloaded path with subpath "Extract".
			var URL = Include_DocumentContent_CachePath.CheckCachePath(LocalCachePath, GetFileSize(Input), Context_Path, CacheSubpath, CacheArguments, Input, Context);

			var Output = new DocumentFileVersionPacket()
			{
				Id = Family.Id,
				Kind = Agents.DocumentFileVersion,
				Version = Input.ModifiedDateUtc ?? 0,
				IsDeleted = Input.IsDeleted == true,
				Subject = GetViewUrl(Input),
				ExpiredDate = Context.DocumentContent_Document.IncludedDate,
				ModifiedDate = BuildInteger(Input.ModifiedDateUtc),
				ModifiedBy_Name = Input.ModifiedBy,
				Name = Input.VersionId,
				Description = Input.FileName,
				Accessor_Source = URL ?? Context_Path,
				Accessor_Subpath = URL == null ? "Extract" : null,
				SourceCachePath = fix ? Context_Path : null,
				OriginalSourceCachePath = !fix ? Context_Path : null,
			};

			yield return Output;

			// Include output is yielded inside the download scope, before the file is disposed.
			foreach (var x in Include_DocumentFileVersion.Yield(Input, Context, InputContext, AgentContext, Output))
			{
				yield return x;
			}

		}
	}

	/// <summary>
	/// For each group from GroupContext, every firm becomes a child context whose
	/// Matter_Identifiers is replaced by one company id built from the group's Id. A null Firms
	/// counts as empty, but a null group Id throws when Value is read.
	/// </summary>
	private async IAsyncEnumerable<DocumentTreeContext> ExtractFirmFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, CancellationToken Token)
	{
		await foreach (var Client in GetEntities(Token, x => ApiClient.GroupContext.GetAsync(Token: Token)))
		{
			foreach (var Item in Client.Firms ?? Array.Empty<GroupJson>())
			{
				yield return Context.Next(ApiClient, Item, i => i with { Matter_Identifiers = [LexElementId.CreateCompany(Client.Id!.Value)], });
			}
		}

		await Task.CompletedTask;
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Fetches the folder by id and wraps each returned entity as a child context.
		await foreach (var Item in GetEntities(Token, x => ApiClient.DocumentFolder.GetAsync(Input.Id, Token: Token)))
		{
			yield return Context.Next(ApiClient, Item);
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentVersionsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFileJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Expands each path section into the kinds to request. For example, a path with Document
		// and Email sections gives DocumentFolder, DocumentFile, EmailFolder and EmailFile, while
		// any other section is passed through as itself.
		var Kinds = Context.Path.SelectMany<FrameIdValue, Kind>(path => path.Id.Section switch
		{
			Agents.Document => [Agents.DocumentFolder, Agents.DocumentFile],
			Agents.Email => [Agents.EmailFolder, Agents.EmailFile],
			Agents.Note => [Agents.NoteFolder, Agents.NoteEntry],
			_ => [path.Id.Section]
		});
		// Every version is collected into a list before the first one is yielded, so all API
		// paging finishes before any child context is produced.
		var Versions = await ApiClient.DocumentFile.ListVersionsAsync(ApiClient, Input.Id, kinds: Kinds, Token: Token).ToListAsync(Token).AnyContext();
		foreach (var Item in Versions)
		{
			yield return Context.Next(ApiClient, Item);
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderDataJson Group, [EnumeratorCancellation] CancellationToken Token)
	{
		// GetEntities supplies the cursor token x for each page of folder items.
		await foreach (var Item in GetEntities(Token, x => ApiClient.DocumentFolder.ListItemsAsync(ApiClient, ParentFolderPath: Group.DocumentFolder, CursorToken: x, Token: Token)))
		{
			if (Item.DocumentFolder != null)
			{
				yield return Context.Next(ApiClient, Item);
			}
			else if (Item.DocumentFile != null)
			{
				yield return Context.Next(ApiClient, Item);
			}
			else
			{
			    // Items with neither a folder nor a file use the Next overload that takes no API
			    // client.
			    yield return Context.Next(Item);
			}
		}
	}

	#endregion

	#region EMAIL EXTRACTORS

	/// <summary>
	/// Downloads the email file and emits it as a version packet. Unlike document versions,
	/// Accessor_Source is always the downloaded path, with no cache check.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		await using (var Context_File = await AgentContext.ApiClient.EmailFile.DownloadAsync(Input.Id, InputContext.Token).AnyContext())
		{
			var Context_Path = Context_File.FilePath;

			#region CACHE

			var CacheSubpath = "Document File";

			var CacheArguments = new Dictionary<string, string>()
			{
				{ "Email Identifier", Input.EmailId },
				{ "Matter Identifier", Input.RelatedMatter?.Id?.ToString() },
				{ "Document Identifier", Input.Id?.ToString() },
			};

			#endregion

			// ExpiredDate is the download's AccessedAt plus the limiter's automatic expiration.
			// Version is 0 when DateModified is null, while CreatedDate then falls back to the
			// parsed DateDelivered.
			var Output = new DocumentFileVersionPacket()
			{
				Id = Family.Id,
				Kind = Agents.DocumentFileVersion,
				Version = Input.DateModified ?? 0,
				IsDeleted = Input.IsDeleted == true,
				Subject = GetViewUrl(Input),
				CreatedDate = BuildInteger(Input.DateModified ?? Parse<long>(Input.DateDelivered)),
				Filesize = Input.FileSize,
				ExpiredDate = Context_Path.AccessedAt + DocumentTreeAgentDownloadLimiter.AutomaticCacheExpiration,
				Name = Input.Id?.ToString(),
				Description = Input.EmailId,
				Accessor_Source = Context_Path,
			};

			yield return Output;
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderDataJson Group, [EnumeratorCancellation] CancellationToken Token)
	{
		// Pages through email folder items with cursor tokens; items with neither a folder nor an
		// email take the client-less Next overload.
		await foreach (var Item in GetEntities(Token, x => ApiClient.EmailFolder.ListItemsAsync(ApiClient, ParentFolderPath: Group.EmailFolder, CursorToken: x, Token: Token)))
		{
			if (Item.EmailFolder != null)
			{
				yield return Context.Next(ApiClient, Item);
			}
			else if (Item.Email != null)
			{
				yield return Context.Next(ApiClient, Item);
			}
			else
			{
			    yield return Context.Next(Item);
			}
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Item in GetEntities(Token, x => ApiClient.EmailFolder.GetAsync(Input.Id, Token: Token)))
		{
			yield return Context.Next(ApiClient, Item);
		}
	}

	#endregion

	#region MATTER EXTRACTORS

	/// <summary>
	/// Each cached matter yields its own context and then one context per entry in
	/// AffiliationRelatedOffices, each built from Group.Id. A group with three offices therefore
	/// yields four contexts, and Group.Id must be non-null whenever offices exist.
	/// </summary>
	private async IAsyncEnumerable<DocumentTreeContext> ExtractMattersAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterCache Cache, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var (Group, Matter) in Cache.GetEntitiesAsync())
		{
			yield return Context.Next(ApiClient, Matter);

			foreach (var Item in Group.AffiliationRelatedOffices ?? [])
			{
			    yield return Context.Next(ApiClient, Group.Id!.Value);
			}
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Related items embedded in the matter are yielded before the paged document listing. Both
		// paths pass Input to Next, so every child keeps its matter.
		if (Input.RelatedDocumentItems != null)
		{
			foreach (var Item in Input.RelatedDocumentItems)
			{
				yield return Context.Next(ApiClient, Input, Item);
			}
		}

		// Documents are listed by the matter's primary identifier, one page per cursor token.
		await foreach (var Item in GetEntities(Token, x => ApiClient.Matter.ListDocumentsAsync(ApiClient, [Input.PrimaryMatterIdentifier!], CursorToken: x, Token: Token)))
		{
			yield return Context.Next(ApiClient, Input, Item);
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractNoteItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Notes are paged by primary matter identifier, and each child context keeps the matter.
		await foreach (var Item in GetEntities(Token, x => ApiClient.Matter.ListNotesAsync(ApiClient, [Input.PrimaryMatterIdentifier!], CursorToken: x, Token: Token)))
		{
			yield return Context.Next(ApiClient, Input, Item);
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractEmailItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Emails are paged by primary matter identifier in the same way as documents and notes.
		await foreach (var Item in GetEntities(Token, x => ApiClient.Matter.ListEmailsAsync(ApiClient, [Input.PrimaryMatterIdentifier!], CursorToken: x, Token: Token)))
		{
			yield return Context.Next(ApiClient, Input, Item);
		}
	}

	protected async IAsyncEnumerable<object> ConvertItemAsync(NoteEntryJson Group, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// Notes whose GroupingID maps to no cached matter produce nothing.
		var Matter = await Matters.GetByChildAsync(GetMatterId(Group.GroupingID), InputContext.Token).AnyContext();
		if (Matter == null)
		{
			yield break;
		}

		// Subject is the FileNumber of the matter found above. DateTimeOfNote feeds Version and
		// both dates, so an unparsable value gives Version 0 and passes null to BuildInteger.
		var Output = new DocumentFilePacket()
		{
			Id = Family.Id,
			Kind = Agents.NoteEntry,
			Version = Parse<long>(Group.DateTimeOfNote) ?? 0,
			IsDeleted = Group.IsDeleted == true,
			Subject = Matter.Value.Item2.FileNumber,
			Description = Group.NoteSubject,
			CreatedBy_Name = Group.UserIdentifier,
			ModifiedBy_Name = Group.UserIdentifier,
			CreatedDate = BuildInteger(Parse<long>(Group.DateTimeOfNote)),
			ModifiedDate = BuildInteger(Parse<long>(Group.DateTimeOfNote)),
		};

		yield return Output;
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractNoteFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Item in GetEntities(Token, x => ApiClient.NoteFolder.GetAsync(Input.Id, Token: Token)))
		{
			yield return Context.Next(ApiClient, Item);
		}
	}

	private async IAsyncEnumerable<DocumentTreeContext> ExtractNoteFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderDataJson Group, [EnumeratorCancellation] CancellationToken Token)
	{
		// A single entry can yield up to two contexts, one for its folder and one for its note; it
		// yields none when both are null.
		if (Group.NoteFolder != null)
		{
			yield return Context.Next(ApiClient, Group);
		}

		if (Group.NoteEntry != null)
		{
		    yield return Context.Next(ApiClient, Group);
		}
	}

	#endregion

	/// <summary>
	/// Returns the version's FileSize unchanged; CheckCachePath receives it as the expected size of
	/// the cached file.
	/// </summary>
	protected static long? GetFileSize(DocumentVersionJson Input)
	{
		var Output = Input.FileSize;

		var IsDebug = Build.IsDebug;

		return Output;
	}

	protected static long? GetFileSize(EmailJson Input)
	{
		var Output = Input.FileSize;

		var IsDebug = Build.IsDebug;

		return Output;
	}

	/// <summary>
	/// Groups Children by full path, ignoring case, and keeps the first folder of each group. Every
	/// later folder in a group becomes a Duplicate_Directory error frame. For example, "A/B", "a/b"
	/// and "A/C" give the directories A/B and A/C plus one error for "a/b". A null Children gives
	/// two empty lists.
	/// </summary>
	protected void GetDirectories<TFolder>(ImmutableArray<TFolder>? Path, ImmutableArray<TFolder>? Children, out List<TFolder> Directories, out List<Frame> Errors)
		where TFolder : BaseFolderJson
	{
		Directories = [];
		Errors = [];

		// The last folder of Path, or the default when Path is null or empty, supplies the view
		// URL used as every error's Description.
		var Last = Path.EmptyIfNull().LastOrDefault();
		foreach (var x in Children.EmptyIfNull().GroupBy(x => x.GetFullPath(), StringComparer.InvariantCultureIgnoreCase))
		{
			var DuplicateDirectories = x.ToList();
			if (DuplicateDirectories.Any())
			{
				var Directory = DuplicateDirectories.First();
				Directories.Add(Directory);
			}

			if (DuplicateDirectories.Count >= 2)
			{
				// Skip(1) leaves the first folder, which is already in Directories, out of the
				// errors.
				foreach (var (i, Directory) in x.Skip(1).WithIndexes())
				{
					// Each error gets a random id, and its Source holds the serialized duplicate
					// and that folder's own view URL.
					var Errors_Error = new Frame<ErrorPacket>();
					Errors_Error.Original.Id = Frame.RandomId();
					Errors_Error.Original.Kind = Agents.Duplicate_Directory;
					Errors_Error.Original.Subject = ErrorMessages.Duplicate_Directory;
					Errors_Error.Original.Description = GetViewUrl(Last);
					Errors_Error.Source.Content = SerializeToString(Directory);
					Errors_Error.Source.View_Url = GetViewUrl(Directory);

					Frame Error_Packet = Errors_Error.Create();
					Errors.Add(Error_Packet);
				}
			}
		}
	}
}
