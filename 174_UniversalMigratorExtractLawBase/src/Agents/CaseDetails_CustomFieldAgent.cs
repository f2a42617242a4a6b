/*
 * Emits the claim number of each cached matter data row as a custom field value attached to its
 * matter, when that value type is enabled. Rows come from the injected cache rather than a query,
 * and each row yields at most one packet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.Include_Any;

using graft_original_type = UniversalMigrator.Extract.LawBase.Legacy.CaseDetails_MatterData;

namespace UniversalMigrator.Extract.LawBase.Agents;

internal class CaseDetails_CustomFieldAgent :
	Agent<graft_original_type, Include_Any>
{

	#region configuration

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	#endregion

	#region injection

	public required CaseDetails_MatterData_Cache Cache { protected get; init; }

	#endregion

	#region generation

	protected override async IAsyncEnumerable<object> ConvertItemAsync(graft_original_type Input, QueryExtractorInputContext InputContext)
	{

		#region CustomFieldValue (Claim Number, MatterId)

		// The id joins the claim-number field name with the matter id, so each matter gets one
		// claim-number value; a matter id of 42 is combined as "42".
		string entityId = Frame.AggregateId(
			FieldName_CaseDetails_ClaimNumber,
			$"{Input.MatterId}"
		);

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			Frame<CustomFieldValuePacket> entity = new()
			{
				Original = new()
				{
					Id = entityId,
					Value = Input.Claim_Number,
					Parent = PolymorphicIds.From(
						MatterSourceId(Input.MatterId),
						MigrationDbContextTables.MatterPacket
					),
					CustomFieldDefinition =
					{
						Id = FieldName_CaseDetails_ClaimNumber,
					},
				},
			};

			yield return entity.CreateIfValid();
		}

		#endregion

	}

	/// <summary>
	/// Streams the cache's values as the items to convert, so the cache must already be loaded.
	/// </summary>
	protected override IAsyncEnumerable<graft_original_type> GetItemsAsync(CancellationToken Token) => Cache.Values.ToAsyncEnumerable();

	#endregion

}
