/*
 * Turns each FeeScheduleDetail record into two RateClassParticipatingEntityPacket objects, one for
 * the Standard rate and one for the Cost rate, when Include_RateClassParticipatingUser is enabled.
 * Each packet ties a user to the matching typed rate class that FeeScheduleAgent emits.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class FeeScheduleDetailAgent : Agent<FeeScheduleDetail, Include_Any>
{
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeScheduleDetail Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_RateClassParticipatingUser, false))
		{
			string UserId = GetUserId(Input.UserId);
			// The participant is always tagged as a user packet; only its id varies per record.
			string UserType = MigrationDbContextTables.UserPacket;

			foreach ((FeeScheduleType Type, decimal? Rate) in new[]
			{
				(FeeScheduleType.Standard, Input.StandardRate),
				(FeeScheduleType.Cost, Input.CostRate),
			})
			{
				string TypedDetailId = GetFeeScheduleDetailId(Type, Input.Id);
				// This must match the id FeeScheduleAgent builds for the same schedule and type,
				// so that the RateClass reference lines up with that packet.
				string TypedFeeScheduleId = GetFeeScheduleId(Type, Input.FeeScheduleId);

				Frame<RateClassParticipatingEntityPacket> Frame = new()
				{
					Original =
					{
						Id = TypedDetailId,
						ReferenceCode = $"{Type}",
						HourlyRate = Rate ?? 0,
						RateClass =
						{
							Id = TypedFeeScheduleId,
						},
						Participant =
						{
							Type = UserType,
							Id = UserId,
						},
					},
				};
				yield return Frame.WithMeta(Input, TargetTimeZone).Create();
			}
		}
	}
}
