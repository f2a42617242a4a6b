/*
 * Turns each deprecated expense activity record from the Cache query into at most one expense
 * activity packet, emitted only when Include_ExpenseActivity accepts the record's derived invoice
 * id. The packet's parent comes from the record's matter field. Its template id and description
 * are each taken from the first non-blank of two source fields. Amount is stored as a total
 * override, and the serialized record and its view URL are kept as the source.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

using Agents = UniversalMigrator.Agents;
using Seltalio = UniversalMigrator.Connectivity.Seltalio;
using SeltalioCommon = UniversalMigrator.Common.Seltalio;
using SeltalioJson = UniversalMigrator.Connectivity.Seltalio.Json;
using Storage = UniversalMigrator.Storage;

class DeprecatedExpenseActivityAgent : Agent<SeltalioJson.DeprecatedExpenseActivityJson, Agents.Include_Any>
{
	public required Agents.Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	public required SeltalioCommon.Agents.DeprecatedExpenseActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(SeltalioJson.DeprecatedExpenseActivityJson Input, Agents.QueryExtractorInputContext InputContext, Seltalio.ApiClient ApiClient)
	{
		string legacyId = Input.Id ?? throw new InvalidOperationException();
		// The id derived from the Bill field serves twice: it decides inclusion and is stored as
		// the packet's ArInvoice id.
		string? legacy_ArInvoice_id = GetLegacyInvoiceId(Input.seltalio_pm__Bill__c);

		// When the filter rejects the invoice id, nothing is yielded for this record.
		if (Include_ExpenseActivity.Includes_Invoice(legacy_ArInvoice_id))
		{
			Storage.PacketStatus legacyStatus = GetPacketStatus(Input);

			(string? legacy_Parent_id, string? legacy_Parent_Type) = Storage.PolymorphicIds.FirstValidOrBlank([(Input.seltalio_pm__Matter__c, Storage.MigrationDbContextTables.MatterPacket)]);

			// ExpenseType2 takes precedence over TaskType; for example, a blank ExpenseType2 and a
			// TaskType of "a1" give "a1".
			string legacy_ExpenseActivityTemplate_Id = new[] { Input.seltalio_pm__ExpenseType2__c, Input.seltalio_pm__TaskType__c }.WhereIsNotBlank().Coalesce();

			// Description likewise prefers the expense description over the note, and Parent is
			// built from the pair resolved against the single matter candidate.
			Storage.Frame<Storage.ExpenseActivityPacket> output = new Storage.Frame<Storage.ExpenseActivityPacket>()
			{
				Original =
				{
					Status = legacyStatus,
					Id = legacyId,
					ReferenceCode = Input.Name ?? throw new InvalidOperationException(),
					Description = new[] { Input.seltalio_pm__Expense_Description__c, Input.seltalio_pm__Note__c }.WhereIsNotBlank().Coalesce(),
					Date = Input.seltalio_pm__Date__c,
					Total =
					{
						Override = Input.seltalio_pm__Amount__c
					},
					Parent = Storage.PolymorphicIds.From(legacy_Parent_id, legacy_Parent_Type),
					ArInvoice =
					{
						Id = legacy_ArInvoice_id
					},
					ExpenseActivityTemplate =
					{
						Id = legacy_ExpenseActivityTemplate_Id
					}
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return output.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<SeltalioJson.DeprecatedExpenseActivityJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache query object is used directly as the item stream, with no filtering applied
		// here.
		return Cache;
	}
}
