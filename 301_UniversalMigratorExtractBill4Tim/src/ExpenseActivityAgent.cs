/*
 * Reads expense records from the injected query and turns each into at most one
 * ExpenseActivityPacket frame, but only when the include filter accepts the expense's invoice id.
 * The packet carries amounts, date and billable flag, and links the expense to its project as a
 * matter parent, its invoice, its user and its expense type.
 */
using static System.StringExtensions;
using System;
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Templates;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Common.Bill4Time;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required ExpenseActivityApiQuery Cache { protected get; init; }
	
	/// <summary>
	/// Yields nothing when Includes_Invoice rejects the invoice id, so expenses on excluded
	/// invoices produce no frame at all; otherwise the frame goes through CreateIfValid rather than
	/// Create.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// The numeric Id rendered as a string becomes the packet's identity.
		var key = $"{Input.Id}";

		// -- relationships
			if(this.Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
				yield return new Frame<ExpenseActivityPacket>
				{
					Original = 
					{ 
						// -- identity 
							Id = key,
							
						// -- scalar 
							Description = (Input.DescriptionPublic).Coalesce(),
							Date = (DateTimeOffset?)Input.ExpenseDate,
							IsBillable = Input.IsBillable,
							Total =
							{
								Override = Input.SellPrice
							},
							Unit = { Rate = Input.UnitPrice, Count = Input.Quantity },

						// -- relationships
							Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
							ArInvoice = { Id = $"{Input.InvoiceId}" },
							ExpenseActivityTemplate = { Id = Input.ExpenseType.Coalesce() },
							User = { Id = $"{Input.UserId}" },

						// -- system
							Created = { At = Input.CreatedDate },
					},
				}.CreateIfValid();
	}

	/// <summary>
	/// Items come straight from the injected query; the token is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token) => Cache;
}
