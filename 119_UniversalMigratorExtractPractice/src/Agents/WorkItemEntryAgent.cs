/*
 * Maps each legacy work item entry to at most one unbilled activity packet. An entry with a
 * duration becomes a time activity, and one without a duration becomes a fee activity; each kind
 * has its own include flag. The status, billing flags, total and matter parent are computed once
 * up front and shared by both branches. Entries already billed yield nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Agents.Collections;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Patterns.Validation;
using static UniversalMigrator.Agents.FlagOptions;
using static UniversalMigrator.Extract.PracticeEvolve.AgentExtensions;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PolymorphicIds;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

/// <summary>
/// Each include flag is required, so both must be supplied when the agent is created.
/// </summary>
class WorkItemEntryAgent : Agent<WorkItemEntry, Include_Any>
{
	// Migrator Agent Protocols

	public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
	public required Include_FeeActivity_Unbilled Include_FeeActivity_Unbilled { protected get; init; }

	// Conversion Methods

	protected override async IAsyncEnumerable<object> ConvertItemAsync(WorkItemEntry Input, QueryExtractorInputContext InputContext)
	{
		// The same converted id fills both Id and ReferenceCode on whichever packet is built.
		var activityId						  = GetWorkItemEntryId(Input.Id);
		var packetStatus	                  = GetPacketStatus(Input.IsDeleted);
		// A pending entry that is not deleted has its status reset to None; a deleted entry keeps
		// its Deleted status whatever its work status.
		if (packetStatus != PacketStatus.Deleted && Input.Status == WorkItemEntryStatus.Pending) packetStatus = PacketStatus.None;
		// Any billable value other than Billed counts as not yet billed. Billed entries fail both
		// branch conditions and so produce no packet.
		var notBilled                         = Input.Billable != BillableType.Billed;
		// Billable is false only for NonBillable. For example, a NonBillable entry is still
		// notBilled, so it is emitted, with IsBillable false.
		var isBillable                        = Input.Billable != BillableType.NonBillable;
		// The override, when present, replaces the computed total before tax is added. For
		// example, Total 100, Total_Override 80 and Tax 10 give 90; with no override the result is
		// 110.
		var Total                             = (Input.Total_Override ?? Input.Total) + Input.Tax;
		var Duration						  = Input.Duration;
		// A single matter candidate is offered, and the resulting id and type pair becomes Parent
		// through From in both branches.
		var (MatterId, MatterPacketType)      = FirstValidOrBlank([(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket)]);


		// Duration is the switch between the two kinds. If time activities are disabled, an entry
		// with a duration emits nothing, because the fee branch also requires a null duration.
		if (Include_TimeActivity_Unbilled.IsEnabled() && notBilled && Duration is not null)
		{
			// Duration.Value is safe here because this branch only runs when Duration is not null.
			var result = new TimeActivityPacket
			{
				Status                               = packetStatus                                       ,
				Id						             = activityId                                           ,
				ReferenceCode					     = activityId                                           ,
				Subject								 = Input.Subject                                        ,
				Description							 = Input.Description                                    ,
				Date				                 = Input.Date.WithTimeZone(TargetTimeZone)              ,
				Duration							 = Duration.Value                                       ,
				HourlyRate						     = Input.Rate                                           ,
				IsBillable							 = isBillable                                           ,
				Total		                         = { Override = Total }                                 ,
				Parent								 = From(MatterId, MatterPacketType)                     ,
				TimeActivityTemplate				 = { Id = GetTaskEntryTypeId(Input.TaskEntryTypeId) }            ,
				User								 = { Id = GetEmployeeId(Input.EmployeeId) }                      ,
				Created								 = { At = Input.Created_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)) },
				Updated								 = { At = Input.Updated_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)) },
			};

			yield return result.Create();
		}

		else if (Include_FeeActivity_Unbilled.IsEnabled() && notBilled && Duration is null)
		{
			// Fee activities carry a unit rate and count, with a missing Units value becoming a
			// count of 0.
			var result = new FeeActivityPacket
			{
				Status                               = packetStatus                                       ,
				Id						             = activityId                                           ,
				ReferenceCode					     = activityId                                           ,
				Subject								 = Input.Subject                                        ,
				Description							 = Input.Description                                    ,
				Date				                 = Input.Date.WithTimeZone(TargetTimeZone)              ,
				IsBillable							 = isBillable                                           ,
				Total		                         = { Override = Total }                                 ,
				Unit								 = { Rate = Input.Rate, Count = Input.Units ?? 0}       ,
				Parent								 = From(MatterId, MatterPacketType)                     ,
				FeeActivityTemplate					 = { Id = GetTaskEntryTypeId(Input.TaskEntryTypeId) }            ,
				User								 = { Id = GetEmployeeId(Input.EmployeeId) }                      ,
				Created								 = { At = Input.Created_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)) },
				Updated								 = { At = Input.Updated_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)) },
			};

			// Only one branch can run, so each entry yields zero or one packet.
			yield return result.Create();
		}
	}
}
