/*
 * Converts each legacy activity-time row into a time activity packet. Matter, client contact and
 * staff user identifiers are resolved through the injected caches. One packet is yielded only when
 * the time-activity include filter accepts the row's invoiced state; otherwise the row produces
 * nothing.
 */
using UniversalMigrator.Extract.Winvantage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Agents;

internal class ActivityTimeAgent : Agent<ActivityTime, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required ContactIdLookUpCache_ByContactId ContactCache { protected get; init; }
	public required UserCache_ByUserName UserCache { protected get; init; }
	public required MatterCache_ByReferenceCode MatterCacheByReferenceCode { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTime Input, QueryExtractorInputContext InputContext)
	{
		var WinvantageMatterId = GetMatterIdByReferenceCode(Input.Matter_Id, MatterCacheByReferenceCode);
		var WinvantageContactId = GetContactIdByContactId(NameTypes.Client, Input.Client_Id, ContactCache);

		var WinvantageUserId = GetUserIdByUserName(Input.Staff_Id, UserCache, ContactCache);

		// The parent defaults to the matter. It switches to the client contact only when the
		// matter lookup came back null or empty and the contact lookup did not. If both are empty,
		// the parent keeps the empty matter id with the matter packet type.
		var PacketType = MigrationDbContextTables.MatterPacket;
		var PacketId = WinvantageMatterId;
		if (String.IsNullOrEmpty(WinvantageMatterId) && !String.IsNullOrEmpty(WinvantageContactId))
		{
			PacketType = MigrationDbContextTables.ContactPacket;
			PacketId = WinvantageContactId;
		}

		// The filter receives whether the row carries an invoice number, so invoiced and
		// uninvoiced time can be included or excluded separately.
		if(Include_TimeActivity.Includes_Invoice(Input.InvoiceNumber != null))
		{
			// Duration is stored in hours, so 1.5 becomes 1 hour 30 minutes. A null InvoiceNumber
			// interpolates to an empty invoice id. The template id keeps blank WIP parts, unlike
			// the template agent's Category.
			Frame<TimeActivityPacket> TimeActivity = new()
			{
				Original =
				{
					Id = $"{Input.Id}",

					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					Duration = TimeSpan.FromHours(Input.Duration),
					HourlyRate = Input.HourlyRate,
					Total =
					{
						Override = Input.Total_Override
					},
					Parent = PolymorphicIds.From(PacketId, PacketType),
					ArInvoice =
					{
						Id = $"{Input.InvoiceNumber}"
					},
					TimeActivityTemplate =
					{
						Id = Frame.AggregateId(new[] { Input.WipType, Input.WipSubType })
					},
					User =
					{
						Id = WinvantageUserId
					},
					Created =
					{
						At = Input.Date_Entered
					}
				},

				Source =
				{
					Content = SerializeToString(Input)
				}
			};
			yield return TimeActivity.Create();
		}
	}
}
