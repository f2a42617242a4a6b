/*
 * Builds expense activity template packets from the expense category names in the cached account
 * preferences. Each category name becomes one packet, with its id derived from the name and the
 * raw name as the subject.
 */
using System.Data.Common;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class ExpenseCategoryAgent:
	Agent<string, Include_Any> {

	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
	public required MeApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext, AgentContext AgentContext) {
		// The id is derived from the category string itself, so equal names give equal ids.
		string sId = AgentHelpers.GetExpenseCategoryId(Input);

		if (Include_ExpenseActivityTemplate.IsEnabled()) {
			Frame<ExpenseActivityTemplatePacket> oPacket = new();
			oPacket.Original.Id = sId;
			oPacket.Original.Subject = Input;
			yield return oPacket.Create();
		}
	}

	/// <summary>
	/// If the cached value, its account preferences or the category list is null, this yields an
	/// empty sequence and no packets.
	/// </summary>
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => (Cache.Value?.AccountPreference?.ExpenseCategories).EmptyIfNull().ToAsyncEnumerable();

}
