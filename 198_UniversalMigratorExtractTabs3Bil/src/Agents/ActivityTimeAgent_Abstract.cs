/*
 * Shared base for agents that map time entries into time activity frames. ConvertItem builds the
 * frame id from GetTimeActivityId, then looks up the matter, activity template and employee in the
 * injected caches by the entry's keys, so those caches must be set before conversion runs. Lookups
 * that find nothing give empty or unknown ids instead of failing.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

internal abstract class ActivityTimeAgent_Abstract<TInput, TOptions> : Agent<TInput, TOptions>
		where TOptions : class
{
	public required EmployeeCache_ByEmpl UserLoookUp { protected get; init; }

	public required MatterCache_ByReferenceCode MatterCache { protected get; init; }

	public required ActivityTemplateCache_ByCode ActivityTemplates { protected get; init; }

	public required ActivityTagCache_ByReferenceCode ActivityTags { protected get; init; }

	/// <summary>
	/// The prefix comes from the entry's runtime type, and the matter id and entry id are added to
	/// it. Billed and unbilled entries with the same id and matter therefore get different ids. Any
	/// other subtype falls back to the unknown prefix.
	/// </summary>
	protected static string GetTimeActivityId(ActivityTime_Abstract Input)
	{
		string timeActivityPrefix = Ids.Unknown;

		if (Input is ActivityTime_Billed)
		{
			timeActivityPrefix = Ids.TimeActivityPrefix_Billed;
		}
		else if (Input is ActivityTime_Unbilled)
		{
			timeActivityPrefix = Ids.TimeActivityPrefix_Unbilled;
		}

		return Frame.AggregateId(
			timeActivityPrefix,
			Input.MatterId,
			$"{Input.Id}"
		);
	}

	protected Frame<TimeActivityPacket> ConvertItem(ActivityTime_Abstract Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetTimeActivityId(Input);

		// Takes the first cached matter for this id, or null. A missing matter leaves
		// MatterFrameId empty, because null interpolates to an empty string.
		Matter? Matter = MatterCache.ByIds[Input.MatterId].FirstOrDefault();

		string MatterFrameId = $"{Matter?.Id}";

		string ActivityTemplateFrameId = GetActivityTemplateIdFromCode(Input.ActivityTemplateCode, ActivityTemplates);

		Employee? Employee = UserLoookUp.ByIds[Input.TimeKeeper].FirstOrDefault();

		string UserFrameId = $"{Employee?.Id}";
		// A missing or blank employee id becomes the unknown id; otherwise the user suffix is
		// appended to it.
		UserFrameId = UserFrameId.IsBlank()
				? Ids.Unknown
				: Frame.AggregateId(
					UserFrameId,
					Ids.UserSuffix
				);

		Frame<TimeActivityPacket> Output = new Frame<TimeActivityPacket>
		{
			Original =
			{
				Id = Id,
				ReferenceCode = $"{Input.ReferenceNumber}",
				Description = Input.Description,
				Date = Input.Date_Local.WithTimeZone(TargetTimeZone.Value),
				Duration = Input.Duration,
				HourlyRate = Input.Rate,
				IsBillable = !GetNonBillable(Input.BillingMethod),
				Total =
				{
					Override = Input.Amount
				},
				// Emulate the parent relationship.
				Parent = PolymorphicIds.From(MatterFrameId, MigrationDbContextTables.MatterPacket),

				ArInvoice = { Id = Input.InvoiceId ?? Ids.Unknown },

				TimeActivityTemplate = { Id = ActivityTemplateFrameId },

				User = { Id = UserFrameId ?? Ids.Unknown },

				Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },

				Updated = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) }
			}
		}.Create();

		return Output;
	}
}
