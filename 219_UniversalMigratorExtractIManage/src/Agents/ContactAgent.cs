/*
 * Turns rows of the custom table chosen by `Include_Contact_CustomTableId` into contact packets.
 * `GetItemsAsync` reads the rows from that same table, so row ids and generated client ids refer
 * to one table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents;

internal class ContactAgent : Agent<CustomTable1, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_Contact_CustomTableId Include_Contact_CustomTableId { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(CustomTable1 Input, QueryExtractorInputContext InputContext)
	{
		// Null when the row id is blank. It is computed before the feature check, although only
		// the contact packet uses it.
		var Client_Id = AgentHelpers.GetClientId(Include_Contact_CustomTableId, Input.Id);

		// When contacts are not enabled, no output is produced for the row.
		if (Include_Contact.IsEnabled())
		{
			var Kind = default(ContactPacketKind);
			var Prefix = default(String);
			var FirstName = default(String);
			var MiddleName = default(String);
			var LastName = default(String);
			var Suffix = default(String);
			// Splits the row's subject into a contact kind and name parts; the full subject is
			// still kept as `FullName`.
			ContactPacket.ParseName(Input.Subject, out Kind, out Prefix, out FirstName, out MiddleName, out LastName, out Suffix);
			var output0 = new Frame<ContactPacket>
			{
				Original =
				{
					Status = Input.IsEnabled ? PacketStatus.None : PacketStatus.Disabled,
					Id = Client_Id,
					Kind = Kind,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.Subject,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
				}
			};
			var output = output0.Create();
			yield return output;
		}
	}

	protected override IAsyncEnumerable<CustomTable1> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListCustomTable1sAsync(Include_Contact_CustomTableId.Value, Token);
	}
}
