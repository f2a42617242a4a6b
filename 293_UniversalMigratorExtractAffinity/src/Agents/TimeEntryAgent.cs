/*
 * Turns each TimeEntry row into one TimeActivityPacket frame. It formats the ids as strings, looks
 * up user ids for the creator and timekeeper reference codes, adds the amount and tax into an
 * overriding total, and maps the status code. Entries whose invoice the Include_TimeActivity
 * setting rejects yield nothing.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Affinity.Agents
{
	using _____ELEMENT_TYPE =  TimeEntry;
	using _____INPUT_TYPE =  IAsyncEnumerable<object>;

	internal class TimeEntryAgent : Agent
		<_____ELEMENT_TYPE, Include_Any>
	{
		public required Include_TimeActivity Include_TimeActivity { protected get; init; }

		protected override async IAsyncEnumerable< object>ConvertItemAsync(_____ELEMENT_TYPE Input, QueryExtractorInputContext InputContext)
		{
			string _ID = $"{Input.Id}";
			string ArInvoice_ID = $"{Input.InvoiceId}";

			string _Created_By = GetUserId_ByReferenceCode (Input.Created_ByReferenceCode);
			string User_ID = GetUserId_ByReferenceCode(Input.TimeKeeper_ReferenceCode);

			// Worked example: an Amount of 100.00 and a Tax of 8.25 give a Total override of
			// 108.25.
			decimal Total = decimal.Zero
				+ Input.Amount
				+ Input.Tax;



			// Reversed entries stay Normal, just like ordinary ones. Only Cancelled becomes
			// Voided, and any other code falls back to Normal.
			PacketStatus Status = Input.StatusCode switch
				{
					ActivityStatus.Normal => PacketStatus.Normal,
					ActivityStatus.Reversed => PacketStatus.Normal,
					ActivityStatus.Cancelled => PacketStatus.Voided,
					_ => PacketStatus.Normal,
				};

			// Entries are filtered by invoice id, and a rejected invoice means no packet for this
			// entry.
			if (!Include_TimeActivity.Includes_Invoice(ArInvoice_ID))
				yield break;

			var Packet = new Frame<TimeActivityPacket>
			{
				Original = 
				{
					Status = Status ,
					Id = _ID,
					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					Duration = Input.Duration,
					HourlyRate = Input.HourlyRate,
					Total = { Override = Total },
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = ArInvoice_ID},
					TimeActivityTemplate = { Id = Input.TimeActivityTemplate },
					User = { Id = User_ID },
					Created = {
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(_Created_By),
					},
				},
			};

			// The input row is serialized into the frame's source content before Create, so the
			// packet carries the serialized form of the row it came from.
			Packet.Source.Content = SerializeToString(Input);
			yield return Packet.Create();
		}
	}


	

}
