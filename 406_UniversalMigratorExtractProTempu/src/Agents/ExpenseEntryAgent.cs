/*
 * Converts expense entries into expense activity packets attached to their contact. Each packet is
 * dated in the target time zone, and its total is an override set to the entry's Amount.
 */
#region file
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EnsureThat;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Providers;
using UniversalMigrator.Providers.QueryDescription.Expressions;
using UniversalMigrator.Resources;
using UniversalMigrator.Storage;
#endregion

namespace UniversalMigrator.Extract.ProTempus.Agents;
internal class ExpenseEntryAgent : Agent<ExpenseEntry, Include_Any>
{
	#region Dependencies
	public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }
	#endregion

	#region Methods
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntry Input, QueryExtractorInputContext InputContext)
	{
		// The flag check is given whether Balance is positive, so entries with a zero or negative
		// balance pass false.
		if (FlagOptions.IsEnabled(Include_ExpenseActivity_Unbilled, Input.Balance > 0))
		{
			// Both parts of the composite key are formatted as strings before being combined into
			// the packet Id.
			var ExpenseEntryId = Storage.Frame.AggregateId($"{Input.Id.Item1}", $"{Input.Id.Item2}");
			yield return new Storage.Frame<Storage.ExpenseActivityPacket> {
				Original = {
					Id = ExpenseEntryId,
					Description = Input.Description,
					Date = Input.ExpenseDate.WithTimeZone(TargetTimeZone.Value),
					Total = {
						Override = Input.Amount,
					},
					Parent = Storage.PolymorphicIds.FromContact(Input.Contact_Id)
				}
			}.Create();
		}
		yield break;
	}
	#endregion
}
