/*
 * Turns each cached matter sync record into calendar entry packets and into packets linking those
 * entries to their matter. GetItemsAsync streams matters from the matter package cache, and
 * ConvertItemAsync walks each matter's appointments grouped by appointment id. Each enabled
 * include flag yields its own packet per appointment, and both packets share one aggregate id.
 * Nothing is yielded for any matter while no default API client is set.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Extract.LeapDesktop.Agents.Lookups;
using Soap = UniversalMigrator.Connectivity.LeapDesktop.Soap;
using UniversalMigrator.Agents;
using Storage;

internal class CalendarEntryAgent_Appointments : Agent<
	Soap.Data.SubscribeMatter.Sync, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required MatterPackageCacheQuery Cache { protected get; init; }
	public required FirmUserCache Users { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Soap.Data.SubscribeMatter.Sync Matter,
		QueryExtractorInputContext InputContext)
	{
		// A matter without an id throws, since the id is part of every packet id below.
		string MatterId = Matter.MatterId ?? throw new NullReferenceException();

		if (ApiClients.DefaultClient is null)
		{
			yield break;
		}
		
		List<Soap.Data.SubscribeMatter.Appointment> Appointments = Matter.Appointments
			?.Appointment
			.EmptyIfNull()
			.Select(x => x)
			.ToList() ?? [];
		
		// Grouping keeps repeated appointment ids apart: two appointments with id "A7" get index
		// suffixes "0" and "1", so their packet ids differ.
		foreach (IGrouping<string, Soap.Data.SubscribeMatter.Appointment> ApptGroup in Appointments
			         .GroupBy(x => x.AppointmentId))
		{
			foreach ((int Index, Soap.Data.SubscribeMatter.Appointment Appt) in ApptGroup.WithIndexes())
			{
				string Id = Frame.AggregateId(
					Frame.ModuleId,
					MatterId,
					Appt.AppointmentId ?? throw new NullReferenceException(),
					$"{Index}");

				if (FlagOptions.IsEnabled(Include_CalendarEntry))
				{
					Frame<CalendarEntryPacket> Packet = new ();
					Packet.Original.Status = AgentHelpers.GetPacketStatus(Appt);
					Packet.Original.Id = Id;
					
					Packet.Original.Subject = Appt.Subject
					                          ?? throw new NullReferenceException();
					
					Packet.Original.Date.From = Appt.StartDate
						.Parse()
						.AsDateTimeOffset()
						.TryGetValue();
					
					Packet.Original.Date.Till = Appt.EndDate
						.Parse()
						.AsDateTimeOffset()
						.TryGetValue();
					
					Packet.Original.Updated.At = Appt.LastModifiedDate
						.Parse()
						.AsDateTimeOffset()
						.TryGetValue();
					
					Packet.Source.Content = Serialize(Appt);

					yield return Packet.Create();
				}

				if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
				{
					Frame<CalendarEntryRelatedEntityPacket> Packet = new ();
					Packet.Original.Id = Id;
					// The link packet reuses the entry's id, which ties it to the entry packet
					// yielded above for the same appointment.
					Packet.Original.CalendarEntry.Id = Id;

					Packet.Original.RelatedTo = PolymorphicIds.From(
						MatterId,
						MigrationDbContextTables.MatterPacket);

					yield return Packet.CreateIfValid();
				}
			}
		}
	}
	
	protected override IAsyncEnumerable<Soap.Data.SubscribeMatter.Sync> GetItemsAsync(
		CancellationToken Token)
	{
		// The cache itself is the item stream; the token is not passed on to it.
		return Cache;
	}
}
