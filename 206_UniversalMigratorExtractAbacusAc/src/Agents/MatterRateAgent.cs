/*
 * Produces rate-class frames for matters from cached matter and rate-table data. Matters are
 * deduplicated by client and matter code. For each matter, the effective-rate configuration that
 * is active at the current UTC time and has the lowest rate table is chosen. For each chosen
 * matter that also has a per-user rate table, up to three kinds of frames are yielded, each gated
 * by its include switch. Frames are built lazily, and ConvertItemAsync passes each one through
 * unchanged.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class MatterRateAgent : Agent<Frame, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }

	public required MatterCache Matters { protected get; init; }
	public required RateTableCache RateTables { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
	{
		// Items are already finished frames, so conversion only re-emits the input.
		yield return Input;
	}

	protected override IAsyncEnumerable<Frame> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		// Rate start and end dates are interpreted in the target time zone, so the choice of
		// active configuration depends on that zone.
		return Jobs(TargetTimeZone.Value);
	}

	private async IAsyncEnumerable<Frame> Jobs(TimeZoneInfo ClientTimeZone)
	{
		// DistinctBy keeps the first matter for each code pair, which keeps ToDictionary from
		// throwing on duplicate keys.
		var DistinctMatters = Matters
			.Values
			.DistinctBy(x => (x.ClientCode, x.MatterCode))
			.ToDictionary
			(
				x => (x.ClientCode, x.MatterCode)
			);

		var MatterRateTables = RateTables.ByMatterUserRateTable;

		var Now = DateTimeOffset.UtcNow;

		// Both date bounds are inclusive. For example, if configurations with rate tables 3 and 1
		// are both active, rate table 1 wins. A matter with no active configuration gets a null
		// Best and is filtered out below.
		var MatterRateConfiguration = DistinctMatters
			.Select
			(
				Matter => new
				{
					Matter,
					Best = Matter
						.Value.EffectiveRates
						.Select
						(
							RateConfig => new
							{
								RateConfig,
								v = new
								{
									ClientCode = Matter.Key.ClientCode,
									MatterCode = Matter.Key.MatterCode,
									RateConfigId = RateConfig.Key,
									RateStartDate = RateConfig.Value.StartDate.WithTimeZone(ClientTimeZone),
									RateEndDate = RateConfig.Value.EndDate.WithTimeZone(ClientTimeZone),
									RateTable = RateConfig.Value.RateTable
								}
							}
						)
						.Where
						(
							v => Now >= v.v.RateStartDate && Now <= v.v.RateEndDate
						)
						.OrderBy(v => v.v.RateTable)
						.Select(v => v.v)
						.FirstOrDefault()
				}
			)
			.Where(v => v.Best is not null)
			.Select(v => v.Best!);

		var MatterRateConfigurationValues = MatterRateConfiguration.ToList();

		foreach (var Config in MatterRateConfigurationValues)
		{
			// Matters without per-user rates yield no frames at all, not even the rate class.
			if (!MatterRateTables.TryGetValue((Config.ClientCode, Config.MatterCode), out var RateTable))
			{
				continue;
			}

			var MatterId = GetMatterId(Config.ClientCode, Config.MatterCode);
			var MatterType = MigrationDbContextTables.MatterPacket;

			_ = $"{Config.RateConfigId}";
			_ = Config.RateStartDate;
			_ = Config.RateEndDate;

			if (Include_RateClass.IsEnabled())
			{
				// The rate class reuses the matter id, so the assignment and participant frames
				// link to it through MatterId.
				var Subject = $"{TransformResources.Prefix}{MatterId}";
				var Frame = new Frame<RateClassPacket>
				{
					Original =
					{
						Id = MatterId,
						Subject = Subject
					}
				}.Create();

				yield return Frame;
			}

			if (Include_RateClassAssignedToMatter.IsEnabled())
			{
				var Frame = new Frame<RateClassAssignedToEntityPacket>
				{
					Original =
					{
						Id = MatterId,
						RateClass =
						{
							Id = MatterId
						},
						AssignedTo = PolymorphicIds.From(MatterId, MatterType)
					}
				}.Create();

				yield return Frame;
			}

			// This skips only the per-user frames, because the rate class and assignment frames
			// have already been yielded.
			if (!Include_RateClassParticipatingUser.IsEnabled())
			{
				continue;
			}

			foreach (var User in RateTable)
			{
				var UserId = User.Key;
				var UserType = MigrationDbContextTables.UserPacket;
				// A user with no entry for the chosen rate table gets the type's default rate.
				var UserRate = User.Value.GetValueOrDefault(Config.RateTable);

				var Frame = new Frame<RateClassParticipatingEntityPacket>
				{
					Original =
					{
						Id = UniversalMigrator.Storage.Frame.AggregateId(MatterId, UserId),
						HourlyRate = UserRate,
						RateClass =
						{
							Id = MatterId
						},
						Participant =
						{
							Type = UserType,
							Id = UserId
						}
					}
				}.Create();

				yield return Frame;
			}
		}
	}
}
