/*
 * Resolves a folder path under a contact, matter or folder root, one name at a time, and returns
 * the deepest folder or null. InvokeAsync loads the root, then for each name works out where a new
 * child would be placed. It looks for an existing child in the local cache and then by remote
 * search. On a miss it takes a lock from the shared pool, keyed by that placement id, and searches
 * again before creating, if the options allow creation. An empty path returns the root object
 * itself; a path that cannot be fully resolved returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Collections.Immutable;
using CYNOVIA.Clio.Http.Data;

namespace CYNOVIA.Clio.Caching.Operations
{
    public class FindOrCreateFolderCachedRequest : CachedRequest<long, FolderJson, FolderStorage>, IRequest<object>
    {
        protected ContactCachedEndpoint ContactCachedEndpoint { get; }
        protected MatterCachedEndpoint MatterCachedEndpoint { get; }
        protected FolderCachedEndpoint FolderCachedEndpoint { get; }
        protected long RootObjectId { get; }
        protected FileSystemEntryParentType RootObjectType { get; }
        protected ImmutableList<string> Path { get; }
        protected FindOrCreateFolderOptions Options { get; }
        /// <summary>
        /// Pool shared with other requests. Keys are placement ids, which can be a folder id or a
        /// contact or matter id depending on where the child goes.
        /// </summary>
        protected AsyncLockPool<long> ConcurrencyLock { get; }
        public FindOrCreateFolderCachedRequest(long RootObjectId,
            FileSystemEntryParentType RootObjectType,
            IEnumerable<string> Path,
            FindOrCreateFolderOptions Options,
            AsyncLockPool<long> ConcurrencyLock,
            ContactCachedEndpoint ContactCachedEndpoint,
            MatterCachedEndpoint MatterCachedEndpoint,
            FolderCachedEndpoint CachedEndpoint,
            FolderEndpoint Endpoint,
            TableAccessor<long, FolderJson, FolderStorage> Table)
            : base(CachedEndpoint, Endpoint, Table)
        {
            this.RootObjectId = RootObjectId;
            this.RootObjectType = RootObjectType;
            this.Path = Path.ToImmutableList();
            // A null Options falls back to a default-constructed instance, so later reads of its
            // flags never see null.
            this.Options = Options ?? new();
            this.ConcurrencyLock = ConcurrencyLock;
            this.ContactCachedEndpoint = ContactCachedEndpoint;
            this.MatterCachedEndpoint = MatterCachedEndpoint;
            this.FolderCachedEndpoint = CachedEndpoint;
        }

        /// <summary>
        /// Only leading and trailing whitespace is removed, so " Invoices " and "Invoices" resolve
        /// to the same folder while case differences do not.
        /// </summary>
        protected static string SafeFolderName(string Name)
        {
            return Name.Trim();
        }

        /// <summary>
        /// Finds a child folder named OriginalName under the input object's folder. For a contact
        /// or matter that is its root folder; for a folder it is the folder itself. Any other input
        /// returns null.
        /// </summary>
        private async Task<FolderJson> FindByParentAsync(object Input, string OriginalName)
        {
            FolderJson ret = default;
            long? ParentFolderId = default;

            switch (Input)
            {
                case ContactJson Contact:
                    // A contact without a folder id is re-read from the web. If it still has none,
                    // ParentFolderId stays null and the method returns null, so the caller goes on
                    // to create the folder.
                    if (Contact.Folder?.Id is null)
                        Contact = await this.ContactCachedEndpoint.GetItem.FromWeb.WithId(Contact.Id).InvokeAsync();
                    ParentFolderId = Contact.Folder?.Id;
                    break;
                case MatterJson Matter:
                    if (Matter.Folder?.Id is null)
                        Matter = await this.MatterCachedEndpoint.GetItem.FromWeb.WithId(Matter.Id).InvokeAsync();
                    ParentFolderId = Matter.Folder?.Id;
                    break;
                case FolderJson Folder:
                    ParentFolderId = Folder.Id;
                    break;
            }

            if (ParentFolderId is long ParentId)
            {
                ret = await FindByFolderIdAsync(ParentId, OriginalName);
            }

            return ret;
        }

        /// <summary>
        /// Looks up one child by parent id and trimmed name. The cache is searched first and the
        /// remote search second, each only when enabled in Options.
        /// </summary>
        private async Task<FolderJson> FindByFolderIdAsync(long ParentFolderId, string OriginalName)
        {
            var Name = SafeFolderName(OriginalName);
            FolderJson ret = default;

            if (ret == default && Options.Search_Local)
            {
                // Only non-deleted cached entries with an exact name match count. When several
                // match, the one with the newest Created_At wins.
                var CacheValues = await this.FolderCachedEndpoint.Cache.WhereJsonAsync(x => x.Parent_Id == ParentFolderId && x.Name == Name && x.Deleted_At == default);
                ret = CacheValues.Values.OrderByDescending(x => x.Created_At).FirstOrDefault();
            }

            if (ret == default && Options.Search_Remote)
            {
                var ParentIdFilter = FilterRequests.Parent_Id(ParentFolderId);
                var NameFilter = FilterRequests.Query_Name(Name);

                var Request = RequestJson.Empty()
                + ParentIdFilter
                + NameFilter;

                // Each item the paged search returns is checked again against both filters
                // locally, and the first one that passes is returned; null if none do.
                ret = await this.FolderCachedEndpoint
                    .AdaptiveSearch
                    .AsPages(Request)
                    .EnumerateItemsAsync()
                    .Where(x => ParentIdFilter.Matches(x)
                        && NameFilter.Matches(x))
                    .FirstOrDefaultAsync();
            }

            return ret;
        }

        /// <summary>
        /// Returns null without calling the server when Can_Create is off. The caller treats that
        /// as a miss and stops the walk.
        /// </summary>
        private async Task<FolderJson> CreateAsync(long ParentId, FileSystemEntryParentType ParentType, string Name)
        {
            FolderJson ret = default;

            if (ret == default && Options.Can_Create)
            {
                // A caller-supplied OnCreate delegate replaces the default creation path entirely
                // but receives the same copied template.
                var Action = Options.OnCreate ?? new OnCreateFolder(OnCreate_Default);
                var Template = Options.OnCreate_Options_Default ?? new();
                // The template fields are copied into a fresh request, so the overwrites in
                // OnCreate_Default do not alter the shared OnCreate_Options_Default object.
                var Request = new FolderRequest()
                {
                    Document_Category_Id = Template.Document_Category_Id,
                    External_Properties = Template.External_Properties,
                    Name = Template.Name,
                    Parent_Id = Template.Parent_Id,
                    Parent_Type = Template.Parent_Type,
                    Restore = Template.Restore,
                };
                ret = await Action(ParentId, ParentType, Name, Request);
            }

            return ret;
        }

        private async Task<FolderJson> OnCreate_Default(long ParentFolderId, FileSystemEntryParentType ParentType, string Name, FolderRequest RequestTemplate)
        {
            var Command = RequestTemplate;

            // Name and parent always override whatever the template held; only category, external
            // properties and restore carry over from it.
            Command.Name = Name;
            Command.Parent_Id = ParentFolderId;
            Command.Parent_Type = ParentType;


            // The add request is wrapped in RetryDocumentAction, which supplies the token. The
            // caller's cancellation token is not passed in here.
            return await new RetryDocumentAction<FolderJson>()
            {
                Action = async Token => await this.FolderCachedEndpoint.AddItem.ByData(Command).InvokeAsync(Token)
            }.InvokeAsync();
        }

        /// <summary>
        /// Loads the root from the cache when present, otherwise from the web. An unknown parent
        /// type throws ArgumentOutOfRangeException.
        /// </summary>
        private async Task<object> GetRootAsync(long ParentId, FileSystemEntryParentType ParentType, CancellationToken Token)
        {
            switch (ParentType)
            {
                case FileSystemEntryParentType.Contact:
                    return await this.ContactCachedEndpoint.GetItem.FromCacheOrWeb.WithId(ParentId).InvokeAsync(Token);
                case FileSystemEntryParentType.Matter:
                    return await this.MatterCachedEndpoint.GetItem.FromCacheOrWeb.WithId(ParentId).InvokeAsync(Token);
                case FileSystemEntryParentType.Folder:
                    return await this.FolderCachedEndpoint.GetItem.FromCacheOrWeb.WithId(ParentId).InvokeAsync(Token);
            }

            throw new ArgumentOutOfRangeException(nameof(ParentType));
        }

        /// <summary>
        /// Same dispatch as GetRootAsync but always from the web, so a freshly created folder link
        /// is not hidden by a stale cached copy.
        /// </summary>
        private async Task<object> RefreshRootAsync(long ParentId, FileSystemEntryParentType ParentType, CancellationToken Token)
        {
            switch (ParentType)
            {
                case FileSystemEntryParentType.Contact:
                    return await this.ContactCachedEndpoint.GetItem.FromWeb.WithId(ParentId).InvokeAsync(Token);
                case FileSystemEntryParentType.Matter:
                    return await this.MatterCachedEndpoint.GetItem.FromWeb.WithId(ParentId).InvokeAsync(Token);
                case FileSystemEntryParentType.Folder:
                    return await this.FolderCachedEndpoint.GetItem.FromWeb.WithId(ParentId).InvokeAsync(Token);
            }

            throw new ArgumentOutOfRangeException(nameof(ParentType));
        }

        /// <summary>
        /// Picks where a new child folder goes. A matter 42 with root folder 900 gives (900,
        /// Folder); without a root folder it gives (42, Matter). An unrecognised input gives (0,
        /// default type).
        /// </summary>
        private (long Id, FileSystemEntryParentType Type) GetUploadTarget(object Input)
        {
            var ret = default((long Id, FileSystemEntryParentType Type));

            switch (Input)
            {
                case ContactJson Contact:
                    ret = (Contact.Id, FileSystemEntryParentType.Contact);
                    if (Contact.Folder?.Id is long ContactFolderId)
                        ret = (ContactFolderId, FileSystemEntryParentType.Folder);
                    break;
                case MatterJson Matter:
                    ret = (Matter.Id, FileSystemEntryParentType.Matter);
                    if (Matter.Folder?.Id is long MatterFolderId)
                        ret = (MatterFolderId, FileSystemEntryParentType.Folder);
                    break;
                case FolderJson Folder:
                    ret = (Folder.Id, FileSystemEntryParentType.Folder);
                    break;
            }

            return ret;
        }

        public async Task<object> InvokeAsync(CancellationToken Token = default)
        {
            object OutputWrite = default;

            object Directory = await GetRootAsync(RootObjectId, RootObjectType, Token);

            // With no names to resolve, the root object is the answer, even if it is a contact or
            // matter rather than a folder.
            if (Path.IsEmpty)
            {
                OutputWrite = Directory;
            }
            else
            {
                LinkedList<FolderJson> FoundAll = [];

                // Only the name is used; the index from WithCounts is ignored.
                foreach (var (Index, Name) in Path.WithCounts())
                {
                    var (FileUploadTargetId, FileUploadTargetType) = GetUploadTarget(Directory);

                    var FoundFolder = await FindByParentAsync(Directory, Name);
                    if (FoundFolder == default)
                    {
                        // The lock is held until the end of this block, covering the second
                        // search, the creation and the refresh. A found folder skips locking
                        // altogether.
                        using var Lock = await ConcurrencyLock.LockAsync(FileUploadTargetId, Token);
                        // Searches again under the lock, so a folder created by another holder of
                        // the same key while this one waited is reused instead of created twice.
                        FoundFolder = await FindByParentAsync(Directory, Name);
                        if (FoundFolder == default)
                        {
                            FoundFolder = await CreateAsync(FileUploadTargetId, FileUploadTargetType, Name);
                        }
                        // When the folder went directly under a contact or matter, Directory is
                        // re-read from the web. If a folder was found, it replaces Directory just
                        // below.
                        if (FileUploadTargetType != FileSystemEntryParentType.Folder)
                            Directory = await RefreshRootAsync(FileUploadTargetId, FileUploadTargetType, Token);
                    }

                    // Each resolved folder becomes the parent for the next name. A miss, whether
                    // from disabled creation or a null result, ends the walk early.
                    if (FoundFolder != default)
                    {
                        FoundAll.AddLast(FoundFolder);
                        Directory = FoundFolder;
                        FoundFolder = default;
                    }
                    else
                    {
                        break;
                    }
                }

                // Only a fully resolved path yields a result; a walk that stopped partway returns
                // null rather than the last folder reached.
                if (Path.Count == FoundAll.Count)
                {
                    OutputWrite = FoundAll.Last();
                }

                Directory = default;
            }

            return OutputWrite;
        }
    }
}
