/*
 * Shared base for the Pelvato extraction agents. It gives subclasses JSON serialization, view-URL
 * lookup through the default API client, and converters for whole-cent amounts, eight-digit dates,
 * folder paths and matter type ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

/// <summary>
/// Abstract class for agents that are designed for the Pelvato data model.
/// </summary>
/// <typeparam name="TData">Type of data to process</typeparam>
/// <typeparam name="TOptions">Options to pass to the runtime</typeparam>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
where TOptions : class
{
	public required Common.Pelvato.Agents.ApiClientInfoResults ApiClients { protected get; init; }
	public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

	protected static string Serialize<T>(T Content)
		=> ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// Returns an empty string when there is no default client or when the client gives no URL.
	/// </summary>
	protected string GetViewUrl(object Input)
			=> ApiClients.DefaultClient?.GetViewUrl(Input) ?? "";

	/// <summary>
	/// Amounts are held as whole cents, so 12345 becomes 123.45.
	/// </summary>
	protected static decimal SbMoney(long Input)
			=> Input / 100m;
	protected static decimal? SbMoney(long? Input)
			=> Input is
			{
			} Value
			? SbMoney(Value)
			: null;

	/// <summary>
	/// Only values whose text is exactly eight characters are converted, read as four year digits,
	/// two month digits and two day digits. Null and every other length give null.
	/// </summary>
	protected static DateTime? SbDate(long? Input)
			=> $"{Input}" is
			{
				Length: 8
			} D_Str
			? new DateTime(
				D_Str.Substring(0, 4).Parse().AsInt().GetValue(0),
				D_Str.Substring(4, 2).Parse().AsInt().GetValue(0),
				D_Str.Substring(6, 2).Parse().AsInt().GetValue(0))
			: null;

	protected static string GetFolderName(string FolderId, Common.Pelvato.Caching.DocumentFolderApiCache Folders)
	{
		var Result = new LinkedList<string>();

		while (FolderId.IsNotBlank())
		{
			// The walk ends at a blank parent id or at an id that is missing from the cache.
			if (Folders.ById.TryGetValue(FolderId) is not
				{
					ParentFolderId: var ParentFolderId,
					Name: var Name
				} Folder)
			{
				break;
			}

			// Names are prepended while the walk climbs through parents, so they end up root
			// first: folder C inside B inside A gives A, B, C.
			Result.AddFirst(Name);
			FolderId = ParentFolderId;
		}

		return FolderNames.JoinFolderName(Result);
	}

	/// <summary>
	/// Returns the first entry of the underscore split with empty entries removed, or null when
	/// there is none.
	/// </summary>
	protected static string? MatterTypeId_WithoutLocation(string MatterTypeId)
			=> MatterTypeId.SplitUnderscore(StringSplitOptions.RemoveEmptyEntries)
			?.FirstOrDefault();
}
