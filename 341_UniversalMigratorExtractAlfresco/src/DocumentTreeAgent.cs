/*
 * Walks an Alfresco repository as a tree and turns each node, version, comment and tag it finds
 * into migration records. GetItemsAsync starts from the root and keeps a stack of async listings;
 * each node a listing yields can push more listings for its children, versions, comments and tags.
 * The merge over that stack runs with a concurrency limit. ConvertItemAsync receives every
 * DocumentTreeContext the walk yields and picks a converter by the type of its Content. The
 * include settings decide both which listings are started and which records are made, and the
 * caches supply each node's owning person or site.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents
{
	/// <summary>
	/// Reads the tree in GetItemsAsync and writes records in the ConvertItemAsync overloads;
	/// DocumentTreeContext carries the current item, its parent, the folder and object paths and
	/// the owner ids between the two stages.
	/// </summary>
	internal class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
	{
		/// <summary>
		/// Each include setting is checked twice: once in GetItemsAsync to decide whether a
		/// sub-listing is fetched, and again in a converter to decide whether its record is
		/// emitted.
		/// </summary>
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
		public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
		public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
		public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
		public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
		public required Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { protected get; init; }
		public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }
		public required Include_TagRelatedDocumentFolder Include_TagRelatedDocumentFolder { protected get; init; }

		/// <summary>
		/// The content step that makes folder records and stores downloaded file content; folder
		/// nodes and version downloads both go through it.
		/// </summary>
		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

		/// <summary>
		/// Property definitions looked up by property name, used only to learn a property's data
		/// type when converting its value.
		/// </summary>
		public required Common.Alfresco.Caching.PropertyApiCache PropertyCache { protected get; init; }
		/// <summary>
		/// Matches a node id to a person id; a match makes that node and its folder subtree belong
		/// to a contact.
		/// </summary>
		public required Common.Alfresco.Caching.Map_Node_To_Person Map_Node_To_Person { protected get; init; }
		/// <summary>
		/// Matches a node id to a site container; a match makes the node belong to that site's
		/// matter.
		/// </summary>
		public required Common.Alfresco.Caching.SiteContainerApiCache SiteContainerApiCache { protected get; init; }

		/// <summary>
		/// The configured item limit, or AgentConcurrency.Fragile when none is set; it is passed to
		/// the merge as a function, so it is read when the merge asks for it.
		/// </summary>
		int MaxConcurrency => Maximum_Concurrent_Items() ?? AgentConcurrency.Fragile;

		/// <summary>
		/// Dispatches on the runtime type of Input.Content; any other content, including null,
		/// yields nothing.
		/// </summary>
		protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			var Output = AsyncEnumerable.Empty<object>();
			if (Input.Content is NodeJson node)
				Output = ConvertItemAsync(node, Input, InputContext, AgentContext);
			else if (Input.Content is CommentJson comment)
				Output = ConvertItemAsync(comment, Input, InputContext, AgentContext);
			else if (Input.Content is VersionJson version)
				Output = ConvertItemAsync(version, Input, InputContext, AgentContext);
			else if (Input.Content is NodeTagJson nodeTag)
				Output = ConvertItemAsync(nodeTag, Input, InputContext, AgentContext);
			else if (Input.Content is Exception exception)
				Output = ConvertItemToExceptionAsync(exception, Input, InputContext, AgentContext);
			return Output;
		}

		protected async IAsyncEnumerable<object> ConvertItemAsync(NodeJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			string Parent_Id;
			string Parent_Type;
			// Owner resolution order: a person mapping wins over a site container, and the
			// context's inherited owner is the fallback. A blank person id counts as no mapping.
			if (Map_Node_To_Person.ByIds.TryGetValue(Input.Id)?.FirstOrDefault() is { } UserId && UserId.IsNotBlank())
			{
				Parent_Id = GetPersonId(UserId);
				Parent_Type = MigrationDbContextTables.ContactPacket;
			}
			else if (SiteContainerApiCache.ByIds.TryGetValue(Input.Id)?.FirstOrDefault() is { } SiteContainer)
			{
				Parent_Id = GetSiteId(SiteContainer.SiteId);
				Parent_Type = MigrationDbContextTables.MatterPacket;
			}
			else
			{
				// No mapping, so the owner stays the one that ExtractFolderItemsAsync or
				// ExtractRootAsync put on the context.
				Parent_Id = Context.DocumentContent_Parent_Id;
				Parent_Type = Context.DocumentContent_Parent_Type;
			}
			// The first context updates the owner for this node; the later ones repeat the node
			// with the inherited owner and exist only when folders or files are included. A
			// folder's goes to the content step, which makes the folder record.
			yield return Context with
			{
				Content = Input,
				Parent = Context.Content,
				ObjectPath = Context.ObjectPath.Add(Input),
				DocumentContent_Item = Input,
				DocumentContent_Parent_Id = Parent_Id,
				DocumentContent_Parent_Type = Parent_Type
			};
			// Folders reach the content step when either folders or files are included, so a
			// folder record exists to parent included files.
			if (Input.IsFolder &&
				(Include_DocumentFolder.IsEnabled(false) ||
				Include_DocumentFile.IsEnabled(false)))
			{
				// This context keeps the inherited owner rather than the one resolved above; every
				// item the content step produces is passed on unchanged.
				await foreach (var __ in Include_DocumentContent.ConvertItemAsync(Context with
				{
					Content = Input,
					Parent = Context.Content,
					ObjectPath = Context.ObjectPath.Add(Input),
					DocumentContent_Item = Input
				}, []))
					yield return __;
			}
			// Files are only forwarded here; their content is downloaded per version in the
			// VersionJson converter.
			if (Input.IsFile &&
				Include_DocumentFile.IsEnabled(false))
			{
				yield return Context with
				{
					Content = Input,
					Parent = Context.Content,
					ObjectPath = Context.ObjectPath.Add(Input),
					DocumentContent_Item = Input
				};
			}
		}
		/// <summary>
		/// Builds one custom field value per entry in Properties; a null dictionary gives no
		/// values. Each value's id combines the owner's id with a property id derived from owner
		/// type and property name.
		/// </summary>
		static IEnumerable<object> GetCustomFieldValues(string MyId, string MyType, ImmutableDictionary<string, JsonElement> Properties, Common.Alfresco.Caching.PropertyApiCache PropertyCache)
		{
			foreach (var Pair in Properties.EmptyIfNull())
			{
				var (PropertyName, PropertyValue) = Pair;
				var PropertyId = GetPropertyId(MyType, PropertyName);
				// A property name missing from the cache gives null, and the value is then
				// converted with no data type.
				var Property = PropertyCache.ById.TryGetValue(PropertyName);
				var PropertyValueString = CustomFieldValuePacket.StringValue(PropertyValues.GetPropertyValue(PropertyValue, Property?.DataType));
				// CreateIfValid can drop a value that fails validation, so the count of values may
				// be below the count of properties.
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(MyId, PropertyId),
						Value = PropertyValueString,
						Parent = PolymorphicIds.From(MyId, MyType),
						CustomFieldDefinition = { Id = PropertyId }
					},
					Source =
					{
						Content = Serialize(Pair)
					}
				}.CreateIfValid();
			}
		}
		/// <summary>
		/// Turns a comment on a folder or file into a note whose parent is the node that
		/// ExtractNotesAsync stored in Note_Parent_Id and Note_Parent_Type.
		/// </summary>
		protected async IAsyncEnumerable<object> ConvertItemAsync(CommentJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			var Id = GetCommentId(Input.Id);
			var CreatedAt = Input.CreatedAt;
			var ModifiedAt = Input.ModifiedAt;
			var CreatedBy = GetPersonId(Input.CreatedBy?.Id);
			var UpdatedBy = GetPersonId(Input.ModifiedBy?.Id);

			var Content = Serialize(Input);
			var View_Url = GetViewUrl(Input);

			// The note is kept when either the folder note or the file note setting covers the
			// parent type, so each setting only governs its own kind of parent.
			if (Include_DocumentFolderNote.Includes_Parent(Context.Note_Parent_Type) ||
				Include_DocumentFileNote.Includes_Parent(Context.Note_Parent_Type))
			{
				// A missing title becomes an empty subject; the body is read as HTML.
				yield return new Frame<NotePacket>()
				{
					Original =
					{
						Id = Id,
						Subject = Input.Title ?? "",
						Description = TextMember.FromHtml(Input.Content),
						Parent = PolymorphicIds.From(Context.Note_Parent_Id, Context.Note_Parent_Type),
						Created = { At = CreatedAt, By = PolymorphicIds.FromUser(CreatedBy) },
						Updated = { At = ModifiedAt, By = PolymorphicIds.FromUser(UpdatedBy) }
					},
					Source =
					{
						Content = Content,
						View_Url = View_Url
					}
				}.Create();
			}
		}
		/// <summary>
		/// Links a tag to the folder or file that ExtractTagsAsync stored in Tag_Parent_Id and
		/// Tag_Parent_Type.
		/// </summary>
		protected async IAsyncEnumerable<object> ConvertItemAsync(NodeTagJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			var Id = GetTagId(Input.Id);
			var Content = Serialize(Input);
			var View_Url = GetViewUrl(Input);

			if (Include_TagRelatedDocumentFile.Includes_Child(Context.Tag_Parent_Type) ||
				Include_TagRelatedDocumentFolder.Includes_Child(Context.Tag_Parent_Type))
			{
				// The link id joins the node id and the tag id, so the same tag on two nodes gives
				// two distinct links.
				yield return new Frame<TagRelatedEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Context.Tag_Parent_Id, Id),
						Tag = { Id = Id },
						RelatedTo = PolymorphicIds.From(Context.Tag_Parent_Id, Context.Tag_Parent_Type)
					},
					Source =
					{
						Content = Content,
						View_Url = View_Url
					}
				}.Create();
			}
		}
		/// <summary>
		/// Downloads one version's content, stores it through the content step, and for the newest
		/// version also emits the node's custom field values. A version note is emitted for every
		/// version.
		/// </summary>
		protected async IAsyncEnumerable<object> ConvertItemAsync(VersionJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			// The parent is the node set by ExtractVersionItemsAsync.
			var Parent = Context.Parent as NodeJson;
			// Folders are downloaded as a node and files by version id; the choice is wrapped in a
			// function so the content step's async wrapper can decide when it runs.
			Func<Task<TemporaryFile>> GetDownloadEndpoint = Parent.IsFolder
				? () => AgentContext.ApiClient.DownloadNode(Parent.Id).DownloadAsync(default)
				: () => AgentContext.ApiClient.DownloadVersion(Parent.Id, Input.Id).DownloadAsync(default);
			// Versions carry a single timestamp, so created and modified share it, and both users
			// come from the node's last modifier.
			var CreatedAt = Input.ModifiedAt;
			var CreatedBy = GetPersonId(Parent.ModifiedByUser?.Id);
			var ModifiedAt = Input.ModifiedAt;
			var ModifiedBy = GetPersonId(Parent.ModifiedByUser?.Id);
			// When the content agent provides an async wrapper, the download runs through it;
			// otherwise it is awaited directly.
			var TemporaryFile = Include_DocumentContent.Agent?.Async is { } agentAsync
				? await agentAsync(GetDownloadEndpoint)
				: await GetDownloadEndpoint().ConfigureAwait(false);
			List<Exception> Exceptions = [];
			// Download errors are collected rather than yielded one by one, so content records that
			// succeeded still pass through and one aggregate error follows them.
			await foreach (var item in Include_DocumentContent.ConvertItemAsync(Context, [TemporaryFile]))
			{
				if (item is Exception Exception)
				{
					Exceptions.Add(Exception);
				}
				else
				{
					// Every frame leaving the content step is marked with Alfresco as its source
					// provider.
					if (item is FrameBase { } item2)
						item2.Source.Provider = "Alfresco";
					yield return item;
				}
			}
			// If the content step raised any errors, the version's notes and custom field values
			// are skipped.
			if (Exceptions.Count != 0)
			{
				Context = Context.WithError(new AggregateException(Exceptions));
				yield return new AggregateException(Exceptions);
			}
			else
			{
				// Display order 0 is the first entry of the version listing, which counts as the
				// latest. Example: listing [v3, v2, v1] gets indexes 0, 1, 2, so v3 is the latest.
				bool Latest = Context.Version_DisplayOrder!.Value == 0;
				int VersionIndex = (int)Context.Version_DisplayOrder!.Value;
				var DocumentFileContext = Context.WithError(null);
				var DocumentFileVersionContext = DocumentFileContext with { Version_DisplayOrder = Latest ? SpecialVersions.Latest : VersionIndex };
				{
					var Id = Parent.IsFile ?
						GetFileId(Parent.Id) :
						GetFolderId(Parent.Id);
					var Type = Parent.IsFile ?
						MigrationDbContextTables.DocumentFilePacket :
						MigrationDbContextTables.DocumentFolderPacket;
					// The values are the node's, alike for every version: they come with the latest alone.
					foreach (var __ in Latest && Include_DocumentFileCustomFieldValue.Includes_Parent(Type) ?
						GetCustomFieldValues(Id, Type, Parent.Properties ?? [], PropertyCache) : [])
						yield return __;
				}
				{
					// Notes hang on the file or folder record, not on a version record. The
					// version comment and version id are handed to DocumentContentNotes.
					var Id = Parent.IsFile ?
						GetFileId(Parent.Id) :
						GetFolderId(Parent.Id);
					var Type = Parent.IsFile ?
						MigrationDbContextTables.DocumentFilePacket :
						MigrationDbContextTables.DocumentFolderPacket;
					foreach (var __ in Include_DocumentFileNote.Includes_Parent(Type) ?
						DocumentContentNotes(Id, Type, Input.VersionComment, Input.Id) : [])
						yield return __;
				}
			}
		}
		/// <summary>
		/// An error carried in a context is passed through as the only output for that item.
		/// </summary>
		protected async IAsyncEnumerable<object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			yield return Input;
		}

		/// <summary>
		/// Yields nothing when there is no default API client.
		/// </summary>
		protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
		{
			if (ApiClients.DefaultClient is { } ApiClient0)
			{
				var ApiClient = ApiClient0;
				var ExtractContext = new DocumentTreeContext()
				{
					Content = null,
					Parent = null,
					FolderPath = ImmutableArray<string>.Empty,
					ObjectPath = ImmutableArray<object>.Empty,

					DocumentContent_Item = null,
					DocumentContent_Parent_Id = "",
					DocumentContent_Parent_Type = "",
					Note_Parent_Id = "",
					Note_Parent_Type = "",
					Tag_Parent_Id = "",
					Tag_Parent_Type = "",
					Version_DisplayOrder = null
				};
				// The stack starts with the root listing. Every context the merge yields can push
				// more listings, and the merge keeps reading from the same stack.
				var Extractors = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>() { ExtractRootAsync(ExtractContext, ApiClient, Token) };
				// The outer loop restarts the merge while any listing remains on the stack.
				while (Extractors.Any())
				{
					// Listings are consumed and merged up to MaxConcurrency at a time, and null
					// contexts are dropped.
					await foreach (var Context in Extractors.GetConsumingEnumerable().MergeAsync(() => MaxConcurrency).WhereIsNotNull().DefaultAwait())
					{
						// The context is yielded before its child listings are pushed, so a node
						// reaches conversion before anything beneath it.
						yield return Context;
						if (Context.Content is NodeJson Input)
						{
							// Children are listed only for folders, and only when files or folders
							// are included.
							if ((Include_DocumentFile.IsEnabled(false) || Include_DocumentFolder.IsEnabled(false)) &&
								Input.IsFolder)
								Extractors.Add(ExtractFolderItemsAsync(Context, Input, ApiClient, Token));
							// Versions are listed only for files; this check uses IsEnabled with
							// no argument, unlike the others.
							if (Include_DocumentFileVersion.IsEnabled() &&
								Input.IsFile)
								Extractors.Add(ExtractVersionItemsAsync(Context, Input, ApiClient, Token));
							if ((Input.IsFile && Include_DocumentFileNote.IsEnabled(false)) ||
								(Input.IsFolder && Include_DocumentFolderNote.IsEnabled(false)))
								Extractors.Add(ExtractNotesAsync(Context, Input, ApiClient, Token));
							if ((Input.IsFile && Include_TagRelatedDocumentFile.IsEnabled(false)) ||
								(Input.IsFolder && Include_TagRelatedDocumentFolder.IsEnabled(false)))
								Extractors.Add(ExtractTagsAsync(Context, Input, ApiClient, Token));
						}
					}
				}
			}
		}
		/// <summary>
		/// Fetches the root node. A failure is caught and stored on the context, not thrown.
		/// </summary>
		async IAsyncEnumerable<DocumentTreeContext> ExtractRootAsync(DocumentTreeContext Context, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
		{
			NodeJson? Item = null;
			Exception? Exception = null;
			try
			{
				Item = await ApiClient.RootNodeItem().GetAsync(Token).DefaultAwait();
			}
			catch (Exception __Exception2)
			{
				__Exception2.Ignore();
				Exception = __Exception2;
			}
			// The context is yielded whether or not the fetch failed; only a fetched root gets a
			// second context that holds the node.
			Context = Context.WithError(Exception);
			yield return Context;
			if (Item is not null)
			{
				// The path segment is the node's name, or its id when the name is blank.
				var Name = StringExtensions.Coalesce(new[] { Item.Name ?? "", Item.Id }.WhereIsNotBlank());
				yield return Context with
				{
					Content = Item,
					Parent = Context.Content,
					ObjectPath = Context.ObjectPath.Add(Item),
					FolderPath = [.. Context.FolderPath, Name],
					DocumentContent_Item = Item
				};
			}
		}
		/// <summary>
		/// Lists a folder's children and works out each child's folder path and owner. An error
		/// context is yielded only when the listing fails, and then there are no children.
		/// </summary>
		async IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context, NodeJson Input, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
		{
			List<NodeJson> Items = [];
			Exception? Exception = null;
			try
			{
				Items = await ApiClient.ListNodeChildren(Input.Id).GetQuery().ToListAsync(Token).DefaultAwait();
			}
			catch (Exception __Exception1)
			{
				__Exception1.Ignore();
				Exception = __Exception1;
			}
			Context = Context.WithError(Exception);
			if (Exception is not null)
				yield return Context;
			foreach (var Item in Items)
			{
				var Name = StringExtensions.Coalesce(new[] { Item.Name ?? "", Item.Id }.WhereIsNotBlank());
				// Folders extend the parent's path with their own name. Example: parent path
				// [Root, A] and child folder B give [Root, A, B].
				ImmutableArray<string> FolderPath = [.. Context.FolderPath, Name];
				string Parent_Id = Context.DocumentContent_Parent_Id;
				string Parent_Type = Context.DocumentContent_Parent_Type;
				// A person's home folder restarts the path as empty and makes the person the
				// owner.
				if (Map_Node_To_Person.ByIds.TryGetValue(Item.Id)?.FirstOrDefault() is { } UserId && UserId.IsNotBlank())
				{
					FolderPath = [];
					Parent_Id = GetPersonId(UserId);
					Parent_Type = MigrationDbContextTables.ContactPacket;
				}
				// This is checked after the person mapping, so when both match, the site
				// container's folder id and site win.
				if (SiteContainerApiCache.ByIds.TryGetValue(Item.Id)?.FirstOrDefault() is { } SiteContainer)
				{
					// A blank container folder id leaves the path empty.
					FolderPath = [.. new[] { SiteContainer.FolderId }.WhereIsNotBlank()];
					Parent_Id = GetSiteId(SiteContainer.SiteId);
					Parent_Type = MigrationDbContextTables.MatterPacket;
				}
				if (Item.IsFolder)
				{
					yield return Context with
					{
						Content = Item,
						Parent = Context.Content,
						ObjectPath = Context.ObjectPath.Add(Item),
						FolderPath = FolderPath,
						DocumentContent_Item = Item,
						DocumentContent_Parent_Id = Parent_Id,
						DocumentContent_Parent_Type = Parent_Type
					};
				}
				// Files keep the parent's path and inherited owner; ConvertItemAsync later
				// resolves the file's own owner.
				if (Item.IsFile)
				{
					yield return Context with
					{
						Content = Item,
						Parent = Context.Content,
						ObjectPath = Context.ObjectPath.Add(Item),
						FolderPath = [.. Context.FolderPath],
						DocumentContent_Item = Item
					};
				}
			}
		}
		/// <summary>
		/// Lists a file's versions, keeps the ones the version include allows, and yields one
		/// context per version with its display order.
		/// </summary>
		async IAsyncEnumerable<DocumentTreeContext> ExtractVersionItemsAsync(DocumentTreeContext Context, NodeJson Input, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
		{
			List<IndexedItem<VersionJson>>? Items = null;
			Exception? Exception = null;
			try
			{
				var VersionItems = await ApiClient.ListNodeVersions(Input.Id).GetQuery().ToListAsync(Token).DefaultAwait();
				if (VersionItems.IsEmpty())
				{
					// A file with no listed versions gets one version built from the node's own
					// fields, with no comment. It then appears at index 0 and counts as latest.
					VersionItems.Add(new VersionJson()
					{
						Id = Input.Id,
						AspectNames = Input.AspectNames,
						Content = Input.Content,
						IsFile = Input.IsFile,
						IsFolder = Input.IsFolder,
						JsonExtensionData = Input.JsonExtensionData,
						ModifiedAt = Input.ModifiedAt,
						ModifiedByUser = Input.ModifiedByUser,
						Name = Input.Name,
						NodeType = Input.NodeType,
						Properties = Input.Properties,
						VersionComment = null
					});
				}
				// Indexes are assigned before the include filter runs, so a kept version keeps its
				// position in the full history. The listing is newest first and the filter keeps the
				// last as current, so it is handed the listing oldest first.
				Items = [.. VersionItems.WithIndexes()];
				Items = [.. Include_DocumentFileVersion.Filter(Items.AsEnumerable().Reverse())];
			}
			catch (Exception __Exception4)
			{
				__Exception4.Ignore();
				Exception = __Exception4;
			}
			Context = Context.WithError(Exception);
			// Items stays null when listing fails; the error context is yielded and the empty
			// fallback keeps the crawl going.
			if (Exception is not null)
				yield return Context;
			// The filtered order is kept, so versions are yielded oldest first.
			foreach (var (__Index, Item) in Items.EmptyIfNull())
			{
				var Index = (int)__Index;
				yield return Context with
				{
					Content = Item,
					Parent = Input,
					ObjectPath = Context.ObjectPath.Add(Item),
					Version_DisplayOrder = Index
				};
			}
		}
		/// <summary>
		/// Lists a node's comments and tags each one with the node's id and record type as the note
		/// parent.
		/// </summary>
		async IAsyncEnumerable<DocumentTreeContext> ExtractNotesAsync(DocumentTreeContext Context, NodeJson Input, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
		{
			List<CommentJson> Items = [];
			Exception? Exception = null;
			try
			{
				Items = await ApiClient.ListNodeComments(Input.Id).GetQuery().ToListAsync(Token).DefaultAwait();
			}
			catch (Exception __Exception5)
			{
				__Exception5.Ignore();
				Exception = __Exception5;
			}
			Context = Context.WithError(Exception);
			if (Exception is not null)
				yield return Context;
			{
				// The parent type follows IsFolder; any node that is not a folder counts as a
				// file.
				var Id = GetNodeId(Input.Id);
				var Type = Input.IsFolder
					? MigrationDbContextTables.DocumentFolderPacket
					: MigrationDbContextTables.DocumentFilePacket;
				foreach (var Item in Items)
				{
					yield return Context with
					{
						Content = Item,
						Parent = Input,
						ObjectPath = Context.ObjectPath.Add(Item),
						Note_Parent_Id = Id,
						Note_Parent_Type = Type
					};
				}
			}
		}
		/// <summary>
		/// Lists a node's tags the same way ExtractNotesAsync lists comments, storing the node as
		/// the tag parent.
		/// </summary>
		async IAsyncEnumerable<DocumentTreeContext> ExtractTagsAsync(DocumentTreeContext Context, NodeJson Input, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
		{
			List<NodeTagJson> Items = [];
			Exception? Exception = null;
			try
			{
				Items = await ApiClient.ListNodeTags(Input.Id).GetQuery().ToListAsync(Token).DefaultAwait();
			}
			catch (Exception __Exception6)
			{
				__Exception6.Ignore();
				Exception = __Exception6;
			}
			Context = Context.WithError(Exception);
			if (Exception is not null)
				yield return Context;
			{
				var Id = GetNodeId(Input.Id);
				var Type = Input.IsFolder
					? MigrationDbContextTables.DocumentFolderPacket
					: MigrationDbContextTables.DocumentFilePacket;
				foreach (var Item in Items)
				{
					yield return Context with
					{
						Content = Item,
						Parent = Input,
						ObjectPath = Context.ObjectPath.Add(Item),
						Tag_Parent_Id = Id,
						Tag_Parent_Type = Type
					};
				}
			}
		}
	}
}
