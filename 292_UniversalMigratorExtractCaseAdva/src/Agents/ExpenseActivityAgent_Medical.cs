namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Legacy = UniversalMigrator.Extract.CaseAdvantage.Legacy;
using Include = UniversalMigrator.Agents.Include_Any;

#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS1998

/// <summary>
/// Converts each legacy medical expense into at most one expense activity frame; a disabled include
/// yields nothing for the record.
/// </summary>
internal class ExpenseActivityAgent_Medical : Agent<Legacy.ExpenseActivity_Medical, Include>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	/// <summary>
	/// Converts a <see cref="Legacy.ExpenseActivity_Medical"/> instance into a <see cref="ExpenseActivityPacket"/> frame.
	/// </summary>
	/// <param name="Input">The ExpenseActivity.Medical to convert.</param>
	/// <param name="InputContext">Contextual information for the conversion process.</param>
	/// <returns>A <see cref="ExpenseActivityPacket"/> representing the input.</returns>
	/// <seealso cref="UniversalMigrator.Storage.ExpenseActivityPacket" />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ExpenseActivity_Medical Input, QueryExtractorInputContext InputContext)
	{
		// Primary :: Use the ID of the legacy "ExpenseActivity.Medical" instance
		var ExpenseActivityIdPacketPrimary = GetExpenseActivityId_Medical(Input.Id);

		// The ID is computed before this check but only used when expense import is enabled.
		if (Include_ExpenseActivity.IsEnabled())
		{
			// Type and payee share one line joined by a dash, then account and notes follow on
			// their own lines; blank parts are dropped, so a record with only notes gives just the
			// notes.
			var ExpenseActivityDescriptionPacket = new[] { new[] { Input.Type, Input.Payee }.WhereIsNotBlank().JoinDash(), Input.Account, Input.Notes }.WhereIsNotBlank().JoinLine();

			// Total and unit rate both take the legacy total with a count of one, so a 250.00
			// expense gives rate 250.00 × 1.
			yield return new Frame<ExpenseActivityPacket>()
				{
					Original =
					{
						Id = ExpenseActivityIdPacketPrimary,
						Kind = ExpenseActivityPacketKind.Medical,
						Description = ExpenseActivityDescriptionPacket,
						Date = (Input.Date_From ?? Input.Date_Till)?.WithTimeZone(TargetTimeZone.Value),
						Total = { Override = Input.Total },
						Unit = { Rate = Input.Total, Count = 1 },
						Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
						ArInvoice = { Id = UnknownInvoiceId },
					},
				}
				.Create();
		}
	}
}
