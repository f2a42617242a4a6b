/*
 * Sends one migrated time-activity frame to Clio as an activity, creating it or updating an
 * earlier one. InjectItemAsync first needs an API client for the frame's user and an included
 * invoice, then collects UTBMS and description ids from the frame's related activity tags. It
 * resolves the mapped user, matter and template ids and builds a TimeActivityRequest. The lookup
 * maps are required init-only properties set when the agent is built and read during injection.
 * ActionPlanBuilder_ApplyFilter narrows the queued frames with the options' activity filter.
 */
using System.Collections.Immutable;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.DbEntities.Storage;
using UniversalMigrator.InjectExtensions.Client;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using UniversalMigrator.Storage.InMemory;

using static UniversalMigrator.Agents.IQueryableExtensions;
using static UniversalMigrator.Storage.Serialization.PacketJsonSerializer;
using static UniversalMigrator.Storage.StorageInterfaceExtensions;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class TimeActivityAgent :
	Agent<TimeActivityPacket, ActivityJson, Include_TimeActivity>
{
	public required
		Map_Id_To_Result<UserPacket, long> Users
	{
		protected get;
		init;
	}

	public required
		Map_Id_To_Result<MatterPacket, long> Matters
	{
		protected get;
		init;
	}

	public required
		Map_Id_To_Result<TimeActivityTemplatePacket, long> TimeTemplates
	{
		protected get;
		init;
	}

	/// <summary>
	/// Maps each activity tag id to a result whose UtbmsActivities, UtbmsTasks and
	/// ActivityDescriptions values are gathered per time activity.
	/// </summary>
	public required
		Map_Id_To_Result<ActivityTagPacket, ActivityTagResult> ActivityTags
	{
		protected get;
		init;
	}

	/// <summary>
	/// Lists the activity tag ids linked to each time activity, keyed by the time activity's id.
	/// </summary>
	public required
		Map_TimeActivityId_To_ActivityTagId RelatedActivityTags
	{
		protected get;
		init;
	}

	protected override async Task<ActivityJson> InjectItemAsync
		(
		Frame<TimeActivityPacket> Input,
		ConcurrentInjectorAgent9Context Context
		)
	{
		// Stays null when no client is found or the invoice is excluded, and is then returned as
		// null.
		ActivityJson? activity = null;

		if
		(
			ApiClients.BestOrAny(Input, Input
				.Final
				.User!
				.Id) is { } client
			&&
			Options.Includes_Invoice(Input.Final.ArInvoice!.Id)
		)
		{
			var utbmsActivities = new List<long?>();
			var utbmsTasks = new List<long?>();
			var activityDescriptions = new List<long?>();

			foreach
			(
				var activityTagId in
				RelatedActivityTags.Key_To_Values[Input.Id]
			)
			{
				// A tag id with no mapped result throws MissingActivityTag instead of being
				// skipped.
				var activityTag =
					ActivityTags.Id_To_Value
						           .GetOrThrow
						           (
							           activityTagId,
							           UniversalMigrator
								           .Storage.FrameExceptions
								           .MissingActivityTag
						           );

				utbmsActivities.Add(activityTag
					                    ?.UtbmsActivities
					                    ?.Values
					                    ?.AsNullable());

				utbmsTasks.Add(activityTag
					               ?.UtbmsTasks
					               ?.Values
					               ?.AsNullable());

				activityDescriptions.Add(activityTag
					                         ?.ActivityDescriptions
					                         ?.Values
					                         ?.AsNullable());
			}

			// Nulls are removed and duplicates collapsed, so the FirstOrDefault picks below choose
			// among distinct ids.
			utbmsActivities = utbmsActivities.SkipNulls().Distinct().ToList();
			utbmsTasks = utbmsTasks.SkipNulls().Distinct().ToList();
			activityDescriptions =
				activityDescriptions
					.SkipNulls()
					.Distinct()
					.ToList();

			// Throws only when exactly one of the two lists has entries. For example, activities
			// [5] with no tasks fails the second check, while both empty or both filled passes.
			if
			(
				utbmsActivities.Any() ^
				utbmsTasks.Any()
			)
			{
				var missing = "Expected " + (nameof(ActivityTagResult)
					+ "s. time activity.");

				if (utbmsActivities.IsEmpty())
				{
					throw new
						InvalidOperationException("Missing "
							+ (nameof(ActivityTagResult.UtbmsActivities)
								+ missing));
				}

				if (utbmsTasks.IsEmpty())
				{
					throw new
						InvalidOperationException("Missing "
							+ nameof(ActivityTagResult.UtbmsTasks));
				}
			}

			var matterId =
				StorageAccess.GetIfPresentOrThrow
				(
					Input,
					Matters,
					x => x.Final.Parent!.Id,
					x => x.Final.Parent!.Id
				);

			var userId =
				StorageAccess.GetIfPresentOrThrow
				(
					Input,
					Users,
					x => x.Final.User!.Id,
					x => x.Final.User!.Id
				);

			var timeActivityTemplateId =
				StorageAccess.GetIfPresentOrThrow
				(
					Input,
					TimeTemplates,
					x => x.Final.TimeActivityTemplate!.Id,
					x => x.Final.TimeActivityTemplate!.Id
				);

			var duration = default(TimeSpan);
			var totalAmount = default(decimal);
			var amount = default(decimal);

			// Fills duration and totalAmount, which become the request's Duration and Rate.
			Input
				.Final
				.Values_Computed
				(
					out duration,
					out totalAmount,
					out amount
				);

			// If we have be given a direct utbms {X}
			// use INSTEAD of the one we've construct

			var activityDescripionBackup = timeActivityTemplateId ??
			                               activityDescriptions.
				                               FirstOrDefault();

			// The description id comes from the template id, or else the first tag description. It
			// is cleared when either UTBMS id exists, so the request then carries only UTBMS
			// codes.
			var utbmsActivityId = utbmsActivities.FirstOrDefault();
			var utbmsTaskId = utbmsTasks.FirstOrDefault();

			if
			(
				utbmsActivityId != null ||
				utbmsTaskId != null
			)
			{
				activityDescripionBackup = null;
			}

			// Frames with no date fall back to the migration start time.
			var data = new TimeActivityRequest
			{
				User_Id = userId,
				Matter_Id = matterId,
				Activity_Description_Id = activityDescripionBackup,
				Utmbs_Activity_Id = utbmsActivityId,
				Utmbs_Task_Id = utbmsTaskId,
				// The billable standard is inverted.
				Non_Billable = !Input.Final.IsBillable,
				Date = Input.Final.Date ?? MigrationStartedAt.Value,
				Note = Input.Final.SubjectAndDescription_Computed(),
				Duration = duration,
				Rate = totalAmount,
			};

			// Cannot have no bill for a no-bill item.
			// POSSIBLE DRIFT, CRITICAL COUPLING
			// Don't drift from plans and the expected outcomes.

			if
			(
				!Input.Final.IsBillable &&
				Input.Final.ArInvoice!.Id.IsNotBlank()
			)
			{
				// A non-billable item tied to an invoice is sent as billable with zero duration,
				// and the original length goes into the note. For example, 1.5 hours appends
				// ".This activity was originally 01:30:00".
				data.Note = data.Note + "." + $"This activity was originally {data.Duration!.Value}";

				data.Non_Billable = false;
				data.Duration = TimeSpan.Zero;
			}

			// Request Logic
			// We can only create one if and only if
			// it doesn't exist in the first place.
			// Therefore, we check our NextId tables
			// to see if we already did one of these.

			if (Input.Result.Id.IsBlank())
			{
				// A blank result id means nothing was created before, so a new activity is added.
				activity ??= await client
				                   .WithoutCaching
				                   .Activities
				                   .AddItem
				                   .ByData(data)
				                   .AsDataOrExceptionAsync()
				                   .DefaultAwait();
			}
			else if ((Input.Result.Id.Parse().AsLong().TryGetValue())is { } expected)
			{
				// A result id that parses as a long is treated as an existing Clio activity and
				// updated in place.
				activity ??= await client
				                   .WithoutCaching
				                   .Activities
				                   .UpdateItem
				                   .WithId(expected)
				                   .ByData(data)
				                   .AsDataOrExceptionAsync()
				                   .DefaultAwait();
			}
			else
			{
				// A result id that is neither blank nor a long cannot be matched to a Clio
				// activity.
				throw new UnparsableResultIdException();
			}
		}

		return activity!;
	}

	/// <summary>
	/// Applies the base filter first, then keeps only activities selected by Options.
	/// </summary>
	protected override IQueryable<Frame<TimeActivityPacket>>
		ActionPlanBuilder_ApplyFilter
		(
		IQueryable<Frame<TimeActivityPacket>> DbSet
		)
		=> base
			.ActionPlanBuilder_ApplyFilter(DbSet)
			.WhereActivityIs(Options);
}
