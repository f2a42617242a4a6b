/*
 * Turns a stored time activity into a time entry on the connected service. It resolves the user,
 * matter and task code ids from storage, computes duration, rate and amount, and posts the record
 * through the best available API client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Galnonix.Agents
{
	internal class ActivityTimeAgent : ActivityBaseAgent<TimeActivityPacket, TimeEntryJson, UniversalMigrator.Agents.Include_TimeActivity>
	{
		protected override int Maximum_Concurrent_Groups()
		{
			return base.Maximum_Concurrent_Groups();
		}

		/// <summary>
		/// Required lookup from time activity templates to the task code ids used as TaskId on each
		/// entry.
		/// </summary>
		public required Map_Id_To_Result<TimeActivityTemplatePacket, string> Templates { protected get; init; }

		protected override async Task<TimeEntryJson?> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			TimeEntryJson? R = null;

			// Without an API client nothing is posted and the item yields null.
			if (ApiClients.BestOrDefault([Input]) is ApiClient ApiClient)
			{
				var AssignedUser = StorageAccess.GetOrThrow(	Input, Users, x => x.Final.User.Id);
				var MatterId     = StorageAccess.GetOrThrow(	Input, Matters, x => x.Final.Parent.Id);
				var TaskId       = StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.TimeActivityTemplate.Id);
				if (TaskId.IsBlank())
					TaskId = Input.Final.Total.Override == 0 ? TaskCodes_NonBillable.Value?.Id : TaskCodes_Billable.Value?.Id;
				if (TaskId.IsBlank())
					TaskId = Keys.None;

				Input.Final.Values_Computed(out var Duration, out var Rate, out var Amount);
				// The cast drops fractions, so 90.7 seconds is sent as 90.
				var Seconds = (long)Duration.TotalSeconds;
				var Record = new TimeEntryJson()
				{
					FeeEarnerId		= AssignedUser,
					CasefileId		= MatterId, 
					TaskId			= TaskId,
					Seconds			= Seconds,
					Rate			= Rate,
					Amount			= Input.Final.Total.Override,
					WorkedSeconds	= Seconds,
					WorkedRate		= Rate,
					WorkedAmount	= Amount,
					Explanation		= Input.Final.SubjectAndDescription_Computed(),
					EntryDate		= Converters.ToLongDate(Input.Final.Date ?? DateTimeOffsets.UnknownMin),
					EntryType		= Keys.EntryType_TASK,
				};
				R = await ApiClient.TimeEntry.AddAsync(Record);
			}

			return R;
		}
	}
}
