using Framework.Application;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Interface;
using UniversalMigrator.Storage.Query;

namespace UniversalMigrator.Extract.LegalServer.Agents;

/// <summary>
/// Turns each cached preset record into a document category packet when the include switch is
/// enabled.
/// </summary>
internal class DocumentCategoryAgent : Agent<PresetJson, Include_Any>
{
	/// <summary>
	/// Controls the output of document category packets.
	/// </summary>
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	/// <summary>
	/// Cached collection of api preset records.
	/// </summary>
	public required DocumentCategoryApiQuery Cache { protected get; init; }

	/// <inheritdoc />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetJson Input, AgentContext InputContext)
	{
		// Identifier.

		var id = GetDocumentCategoryId(Input.Uuid);

		// Transform.

		if (Include_DocumentCategory.IsEnabled())
		{
			// Inactive presets keep their packet but get Archived status instead of Active; unlike
			// the company contact packet, this one uses CreateIfValid.
			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived,
					Id = id,
					Subject = Input.Name ?? "",
				},
				Source =
				{
					Content = Serialize(Input),
				}
			}.CreateIfValid();
		}
	}

	/// <inheritdoc />
	protected override IAsyncEnumerable<PresetJson> GetItemsAsync(CancellationToken Token)
	{
		// Items come from the cache query; the token is not passed on.
		return Cache;
	}
}
