/*
 * Builds a Clio activity create or update request for each migrated fee-activity frame and sends
 * it through an API client chosen for the frame and its user. The injected maps translate the
 * frame's related activity tags, matter, user and fee template into the ids of their
 * already-injected results. A frame is sent only when a client is found and the options include
 * its invoice. The base agent's frame query is also narrowed by the activity options.
 */
using System.Linq.Expressions;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

class FeeActivityAgent : Agent<FeeActivityPacket, ActivityJson, Include_FeeActivity>
{
	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
	public required Map_Id_To_Result<FeeActivityTemplatePacket, long> FeeTemplates { protected get; init; }
	public required Map_Id_To_Result<ActivityTagPacket, ActivityTagResult> ActivityTags { protected get; init; }
	public required Map_FeeActivityId_To_ActivityTagId RelatedActivityTags { protected get; init; }

	protected override async Task<ActivityJson> InjectItemAsync( Frame<FeeActivityPacket> Input, ConcurrentInjectorAgent9Context Context )
	{
		ActivityJson? Result = null;

		// Setup
		var TryUser = ApiClients.BestOrAny([Input, Input.Final.User.Id]);
		if (TryUser is not null && Options.Includes_Invoice(Input.Final.ArInvoice.Id))
		{
			var UtbmsActivities = new List<long?> { };
			var UtbmsTasks = new List<long?> { };
			var ActivityDescriptions = new List<long?> { };

			// Each tag related to this fee activity adds its UTBMS activity, task and description
			// ids. A tag id missing from ActivityTags throws MissingActivityTag.
			foreach (var Tag in RelatedActivityTags.Key_To_Values[Input.Id])
			{
				var Tags = ActivityTags.Id_To_Value.GetOrThrow(Tag, FrameExceptions.MissingActivityTag);
				UtbmsActivities.Add(Tags?.UtbmsActivities?.Values?.AsNullable());
				UtbmsTasks.Add(Tags?.UtbmsTasks?.Values?.AsNullable());
				ActivityDescriptions.Add(Tags?.ActivityDescriptions?.Values?.AsNullable());
			}

			// Nulls are dropped so that FirstOrDefault below takes the first tag that has a value.
			// If no tag has one, the request field stays null.
			UtbmsActivities = UtbmsActivities.SkipNulls().ToList();
			UtbmsTasks = UtbmsTasks.SkipNulls().ToList();
			ActivityDescriptions = ActivityDescriptions.SkipNulls().ToList();

			var MatterId = StorageAccess.GetIfPresentOrThrow(Input, Matters, X => X.Final.Parent.Id, X => X.Final.Parent.Id);
			var UserId = StorageAccess.GetIfPresentOrThrow(Input, Users, X => X.Final.User.Id, X => X.Final.User.Id);
			var FeeActivityTemplateId = StorageAccess.GetIfPresentOrThrow(Input, FeeTemplates, X => X.Final.FeeActivityTemplate.Id, X => X.Final.FeeActivityTemplate.Id);

			// Pack up
			var Request = new FeeActivityRequest
			{
				User_Id = UserId,
				Matter_Id = MatterId,
				Utmbs_Activity_Id = UtbmsActivities.FirstOrDefault(),
				Utmbs_Task_Id = UtbmsTasks.FirstOrDefault(),
				Non_Billable = !Input.Final.IsBillable,
				Date = Input.Final.Date ?? MigrationStartedAt.Value,
				Note = Input.Final.Description,
				Price = Input.Final.Total.Override,
			};

			// The request carries a fixed-fee category or an activity description, not both. The
			// description is used only when no template id resolved.
			if (FeeActivityTemplateId is not null)
				Request.Fixed_Fee_Category_Id = FeeActivityTemplateId;
			else
				Request.Activity_Description_Id = ActivityDescriptions.FirstOrDefault();

			// Check for non-billable fee activities, and bill them
			if (!Input.Final.IsBillable && Input.Final.ArInvoice.Id.IsNotBlank())
			{
				// For example, a non-billable item on an invoice with Price 150 is sent as
				// billable, and " [Invoice Item - $150" is appended to its note.
				Request.Note = Request.Note + " " + $"[Invoice Item - ${Request.Price.Value}";
				Request.Non_Billable = false;
			}

			// A blank result id means the activity has not been created yet, so it is added.
			// Otherwise the stored id must parse as a long so the existing activity can be
			// updated.
			if (Input.Result.Id.IsBlank())
				Result ??= await TryUser.WithoutCaching.Activities.AddItem.ByData(Request).AsDataOrExceptionAsync(CancellationToken.None).DefaultAwait();
			else
			{
				// Upsert
				if (long.TryParse(Input.Result.Id, out var LongId))
					Result ??= await TryUser.WithoutCaching.Activities.UpdateItem.WithId(LongId).ByData(Request).AsDataOrExceptionAsync(CancellationToken.None).DefaultAwait();
				else throw new UnparsableResultIdException();
			}
		}

		// Result is still null when no client was found or the invoice is excluded.
		return Result!;
	}

	protected override IQueryable<Frame<FeeActivityPacket>> ActionPlanBuilder_ApplyFilter( IQueryable<Frame<FeeActivityPacket>> DbSet )
		=> base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIs(Options);
}
