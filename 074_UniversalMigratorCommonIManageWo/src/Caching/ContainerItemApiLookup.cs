/*
 * Builds parent-to-child links for document folders. ContainerItemApiLookup takes each cached
 * folder that reports documents or subfolders, lists its children through the API, and groups the
 * child id records under the parent folder object. The two derived lookups reuse those loaded
 * pairs instead of querying again. One maps a parent id to its child ids; the other maps a child
 * id to its parent ids.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;


namespace UniversalMigrator.Common.IManageWork.Caching;


public class ContainerItemApiLookup : ApiLookup<
	DocumentFolderJson,
	IdRecord<string>,
	( DocumentFolderJson Parent, IdRecord<string> Child )>
{
	public required DocumentFolderApiCache Cache
	{
		protected get; init;
	}


	/// <summary>
	/// The key is the whole folder object, so grouping depends on how DocumentFolderJson compares
	/// for equality.
	/// </summary>
	protected override DocumentFolderJson GetId( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Parent;
	}

	protected override IdRecord<string> GetValue( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Child;
	}


	protected override IAsyncEnumerable<( DocumentFolderJson Parent, IdRecord<string> Child )> GetValuesAsync(
		ApiClient ApiClient,
		UserJson User,
		LibraryJson Library )
	{
		// Folders with neither flag set have no children to list, so they get no request. The
		// descending id order sets the order in which the per-folder queries are handed on.
		var Queries =
			from Folder in Cache.SafeValues
			where Folder.Has_Documents || Folder.Has_Subfolders
			orderby Folder.Id descending
			select
			(
				from Child in ApiClient.ContainerItem.GetChildrenQuery<IdRecord<string>>( User.Customer_Id, Library.Id, WsType.Folder, Folder.Id ).WithGracefulExceptions()
				select (Parent: Folder, Child: Child)
			);


		// The per-folder child queries are merged into one stream with concurrency proposed by
		// AgentConcurrency.WebRequests, so pairs from different folders may interleave.
		return Queries.MergeAsync( Proposed_Concurrency: () => AgentConcurrency.WebRequests );
	}
}


public class ContainerItemApiLookup_ByParentId : AsyncLookup<string, string, ( DocumentFolderJson Parent, IdRecord<string> Child )>
{
	public required ContainerItemApiLookup Cache
	{
		protected get; init;
	}


	protected override string GetId( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Parent.Id;
	}

	protected override string GetValue( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Child.Id;
	}


	protected override IAsyncEnumerable<( DocumentFolderJson Parent, IdRecord<string> Child )> GetValuesAsync()
	{
		// Reads the pairs already loaded by the parent lookup and converts them to an async
		// sequence.
		return Cache.Value.ToAsyncEnumerable();
	}
}


public class ContainerItemApiLookup_ByChildId : AsyncLookup<string, string, ( DocumentFolderJson Parent, IdRecord<string> Child )>
{
	public required ContainerItemApiLookup Cache
	{
		protected get; init;
	}


	/// <summary>
	/// A child listed under several folders maps to every one of those parent ids.
	/// </summary>
	protected override string GetId( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Child.Id;
	}

	protected override string GetValue( ( DocumentFolderJson Parent, IdRecord<string> Child ) Input )
	{
		return Input.Parent.Id;
	}


	protected override IAsyncEnumerable<( DocumentFolderJson Parent, IdRecord<string> Child )> GetValuesAsync()
	{
		return Cache.Value.ToAsyncEnumerable();
	}
}
