/*
 * Turns each second-level document category read from the injected cache into one
 * DocumentCategoryPacket frame. The frame holds the category's composite id, reference code,
 * subject and parent id, plus the serialized source JSON and a view URL. The base Agent pulls
 * items through GetItemsAsync and passes each one to ConvertItemAsync.
 */
#nullable enable
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.IManageWork.Caching;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class DocumentCategory2Agent : Agent<DocumentCategoryJson, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		DocumentCategoryJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		// When the category include setting reports disabled, the item yields nothing, so no frame
		// is emitted for it.
		if(!Include_DocumentCategory.IsEnabled(false))
		{
			yield break;
		}

		// The id is built from the parent id and the item's own id; a missing parent passes null.
		string DocumentCategoryId = AgentHelpers.GetDocumentCategoryId(Input.Parent?.Id, Input.Id);
		// A null description falls back to AgentHelpers.Unnamed, so Subject is never null.
		string Subject = Input.Description ?? AgentHelpers.Unnamed;

		Frame<DocumentCategoryPacket> Frame = new Frame<DocumentCategoryPacket>()
			{
				Original =
					{
						Id = DocumentCategoryId,
						ReferenceCode = Input.Id ?? AgentHelpers.Unnamed,
						Subject = Subject,
						ParentDocumentCategory =
							{
								Id = AgentHelpers.GetDocumentCategoryId(Input.Parent?.Id)
							}
					},
				Source =
					{
						Content = AgentHelpers.Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
			}
			.Create();

		yield return Frame;
	}

	protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token)
	{
		// Enumeration comes straight from Cache, which the required init property guarantees is
		// set when the agent is constructed.
		return Cache;
	}

	#region Caching

	public required Include_DocumentCategory Include_DocumentCategory
	{
		protected get;
		init;
	}

	public required DocumentCategory1ApiCache ParentCache
	{
		protected get;
		init;
	}

	public required DocumentCategory2ApiCache Cache
	{
		protected get;
		init;
	}
	#endregion
}
