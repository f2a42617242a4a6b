/*
 * Turns an expense activity packet into an expense entry and adds it through the API client picked
 * for that packet. The matter id comes from stored results and the task id from the expense
 * template's stored result. When the template gives no task, a billable or non-billable task code
 * is used. Quantity, rate and amount come from the packet's own computed values. With no client,
 * no call is made and null is returned.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Inject;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.Galnonix;
using UniversalMigrator.Common.Galnonix.Agents;

#pragma warning disable


namespace UniversalMigrator.Inject.Galnonix.Agents
{
	internal class ActivityExpenseAgent : ActivityBaseAgent<ExpenseActivityPacket, ExpenseEntryJson, Include_ExpenseActivity>
	{
		public required Map_Id_To_Result<ExpenseActivityTemplatePacket, string> Templates { protected get; init; }
		public required Common.Galnonix.Agents.PostingReferenceApiCache_Default PostingReferenceApiCache_Default { protected get; init; }
		public required Common.Galnonix.Agents.PostingReferenceApiCache PostingReferences { protected get; init; }

		protected async override System.Threading.Tasks.Task<ExpenseEntryJson> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			// Stays null and is returned only when no API client matches the input.
			ExpenseEntryJson? x = null;
			var Api = ApiClients.BestOrDefault(Input);

			if (Api != null)
			{
				// Called only for its lookup on the user; its return value is not kept.
				StorageAccess.GetOrThrow(Input, Users, x => x.Final.User.Id);
				var CasefileId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
				var TaskId = StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.ExpenseActivityTemplate.Id);

				if (TaskId.IsBlank())
				{
					// With a zero override total the non-billable code is used, otherwise the
					// billable one; if that code or its Id is missing, Keys.None is used.
					TaskId = (Input.Final.Total.Override == 0 ? TaskCodes_NonBillable.Value : TaskCodes_Billable.Value)?.Id ?? Keys.None;
				}

				var Date = Input.Final.Date;
				Input.Final.Values_Computed(out var Quantity, out var Rate, out var Amount);

				// An entry without a date gets DateTimeOffsets.UnknownMin.
				var WorkDate = Date.HasValue ? Date.Value : DateTimeOffsets.UnknownMin;

				var g = new ExpenseEntryJson
				{
					CasefileId = CasefileId,
					TaskId = TaskId,
					Quantity = Quantity,
					Rate = Rate,
					Amount = Amount,
					WorkedAmount = Amount,
					Explanation = Input.Final.SubjectAndDescription_Computed(),
					EntryDate = Converters.ToLongDate(WorkDate),
					EntryType = Keys.WorkTrans,
					PostRefId = PostingReferenceApiCache_Default.Value?.Id ?? Keys.WorkTrans,
					OverrideOnceToken = Keys.None,
					OverrideUserId = ApiClients.DefaultUser?.Id ?? Keys.WorkTrans,
				};
				// The entry the API returns is the agent's result.
				return await Api.ExpenseEntry.AddAsync(g);
			}

			return x!;
		}
	}
}
