/*
 * Builds find-or-create requests that walk a folder path down from a root object. Each request
 * gets the contact, matter and folder endpoints, the folder table, and one pool of locks keyed by
 * long values. The pool is owned by this operation, so every request from the same instance draws
 * on the same set of locks.
 */
using Nito.AsyncEx;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

public class FindOrCreateFolderCachedOperation : 
    CachedOperation<long, FolderJson, FolderStorage>
{
    protected ContactCachedEndpoint ContactCachedEndpoint { get; private set; }    
    protected MatterCachedEndpoint MatterCachedEndpoint { get; private set; }    
    protected FolderCachedEndpoint FolderCachedEndpoint { get; private set; }    
    protected FolderEndpoint FolderEndpoint { get; private set; }
    
    /// <summary>
    /// The pool is shared by all requests from this instance, so requests that lock the same key
    /// wait for each other.
    /// </summary>
    protected AsyncLockPool<long> ConcurrencyLock { get; } = new AsyncLockPool<long>();
    
    public FindOrCreateFolderCachedOperation(
        ContactCachedEndpoint ContactCachedEndpoint,
        MatterCachedEndpoint MatterCachedEndpoint,
        FolderCachedEndpoint CachedEndpoint,
        FolderEndpoint Endpoint,
        TableAccessor<long, FolderJson, FolderStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.ContactCachedEndpoint = ContactCachedEndpoint;
        this.MatterCachedEndpoint = MatterCachedEndpoint;
        this.FolderCachedEndpoint = CachedEndpoint;
        FolderEndpoint = Endpoint;
    }

    /// <summary>
    /// This shorthand treats the root id as a folder id.
    /// </summary>
    public FindOrCreateFolderCachedRequest ByPath(
        long RootFolderId,
        IEnumerable<string> Path,
        FindOrCreateFolderOptions? Options = null
    ) => 
        ByPath(RootFolderId, FileSystemEntryParentType.Folder, Path, Options);
    
    /// <summary>
    /// The root can be a non-folder parent type. Its id and type go to the request, which uses the
    /// contact and matter endpoints for it.
    /// </summary>
    public FindOrCreateFolderCachedRequest ByPath(
        long RootObjectId,
        FileSystemEntryParentType RootObjectType,
        IEnumerable<string> Path,
        FindOrCreateFolderOptions? Options = null
    ) =>
        new(RootObjectId, RootObjectType, Path, Options,
            ConcurrencyLock, ContactCachedEndpoint, MatterCachedEndpoint, 
            FolderCachedEndpoint, FolderEndpoint, Table);
}
