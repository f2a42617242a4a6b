/*
 * Converts each legacy disbursement that is not yet billed into an expense activity packet, only
 * while the unbilled-expense inclusion setting is on. The packet takes the tax-inclusive total as
 * an override, the disbursement category as its template, and the matter as parent when one is
 * set.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
	internal class DisbursementAgent : Agent<Disbursement, Include_Any>
	{
		public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Disbursement Input, QueryExtractorInputContext InputContext)
		{
			var Id = AgentExtensions.GetDisbursementId(Input.Id)!;
			var Status = default(PacketStatus);
			// Two flags come from one field: Billed rows are skipped entirely, NonBillable rows
			// are still emitted but marked IsBillable false, and any other value gives true.
			var IsBillable = Input.Billable != BillableType.Billed;
			var IsBillableBool = Input.Billable != BillableType.NonBillable;
			// For example, Total 100 and Tax 10 give 110, written as the total override.
			var Total = Input.Total + Input.Tax;

			if (Include_ExpenseActivity_Unbilled.IsEnabled() & IsBillable)
			{
				// Without a matter id, both strings stay empty and are passed to
				// PolymorphicIds.From as the parent.
				var TargetMatterId = "";
				var TargetMatterType = "";

				if (Input.MatterId.HasValue)
				{
					TargetMatterId = Input.MatterId.GetMatterId();
					TargetMatterType = MigrationDbContextTables.MatterPacket;
				}

				yield return new ExpenseActivityPacket()
				{
					Status = Status,
					Id = Id,
					ReferenceCode =  Input.ReferenceCode,
					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					IsBillable = IsBillableBool,
					Total =
					{
						Override = Total
					},
					Parent = PolymorphicIds.From(TargetMatterId, TargetMatterType),
					ExpenseActivityTemplate =
					{
						Id = Input.DisbursementCategoryId.GetDisbursementCategoryId(), // Category Id
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
					}
				}.Create();
			}
		}
	}
}
