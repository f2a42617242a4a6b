/*
 * Agent over WriteOffJson query results whose conversion requires an Id and emits no items.
 */
namespace UniversalMigrator.Extract.Tornedex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

internal class WriteOffAgent
	:
	QueryAgent<WriteOffJson, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		WriteOffJson Input,
		QueryExtractorInputContext InputContext,
		ApiClient ApiClient)
	{
		// A null Id throws a plain Exception, stopping conversion of that item; otherwise the
		// method yields nothing.
		string id = Input.Id ?? throw new Exception();

		yield break;
	}

	public required Include_ArPayment Include_ArPayment
	{
		protected get;
		init;
	}
};
