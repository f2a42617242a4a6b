/*
 * Turns each FeeSchedule record into two RateClassPacket objects, one for Standard and one for
 * Cost, but only when the Include_RateClass option is enabled; otherwise it yields nothing. Both
 * packets share the schedule's status and subject.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class FeeScheduleAgent : Agent<FeeSchedule, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeSchedule Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_RateClass, false))
		{
			// Any status other than Active maps to Inactive.
			PacketStatus Status = Input.Status == FeeScheduleStatus.Active ? PacketStatus.Active : PacketStatus.Inactive;
			foreach (FeeScheduleType Type in new[]
			{
				FeeScheduleType.Standard,
				FeeScheduleType.Cost,
			})
			{
				// Passing Type gives each of the two packets from one schedule its own id.
				// FeeScheduleDetailAgent builds this same id to link its rate rows back.
				string TypedFeeScheduleId = GetFeeScheduleId(Type, Input.Id);

				Frame<RateClassPacket> Frame = new()
				{
					Original =
					{
						Status = Status,
						Id = TypedFeeScheduleId,
						ReferenceCode = $"{Type}",
						Subject = Input.Subject,
					},
				};
				// One packet is yielded per type, so each input produces exactly two outputs.
				yield return Frame.WithMeta(Input, TargetTimeZone).Create();
			}
		}
	}
}
