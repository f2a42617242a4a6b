/*
 * Turns each legacy custom rate into up to two frames, each behind its own include switch: a rate
 * class carrying the rate's update audit, and a participating-entity record that ties an employee
 * to that rate class with an hourly rate and an effective date range.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents
{
	internal class CustomRateAgent : Agent<CustomRate, UniversalMigrator.Agents.Include_Any>
	{
		public required UniversalMigrator.Agents.Include_RateClass Include_RateClass { protected get; init; }
		public required UniversalMigrator.Agents.Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
		protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(CustomRate Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			// The three parts of the composite key go into AggregateId; the first and third pass
			// through ToStringSafe and the second is used as it is. Both frames use this one Id,
			// so each custom rate gets its own rate class.
			string Id = Storage.Frame.AggregateId([Input.Id.Item1.ToStringSafe(), Input.Id.Item2, Input.Id.Item3.ToStringSafe()]);
			if(Include_RateClass.IsEnabled())
				yield return new Frame<RateClassPacket>
				{
					Original =
					{
						Id = Id,
						Updated =
						{
							At = Input.Updated_At,
							By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Updated_By_UserReferenceCode))
						}
					}
				}.Create();
			// RateClass.Id points back at the rate class frame above. The participant is typed as
			// a user packet and resolved from the employee id, and the raw input is serialized
			// into Source.
			if(Include_RateClassParticipatingUser.IsEnabled())
				yield return new Frame<RateClassParticipatingEntityPacket>
				{
					Original =
					{
						Id = Id,
						Effective_From = Input.Date_From,
						Effective_Till = Input.Date_Till,
						HourlyRate = Input.Rate,
						RateClass =
						{
							Id = Id
						},
						Participant =
						{
								Type = MigrationDbContextTables.UserPacket,
								Id = GetUserId(Input.Employee_Id)
						}
					},
					Source =
					{
						Content = SerializeToString(Input)
					}
				}.CreateIfValid();
		}
	}
}
