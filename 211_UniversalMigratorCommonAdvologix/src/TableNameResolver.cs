/*
 * Picks a parent from a list of record ids by mapping each id's table name to a storage packet
 * name. The first id whose table has a packet wins. Otherwise the first non-blank id wins, and its
 * own key part stands in for the packet name.
 */
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.Advologix.Agents;

public class TableNameResolver : TableNameResolverBase<KeyPrefixApiCache>
{
	public override (string Id, string KeyPart) GetParent(params IEnumerable<string> Ids)
	{
		var Id = "";
		var KeyPart = "";
		foreach (var xId in Ids.EmptyIfNull())
		{
			var tableName = GetTableNameById(xId).Coalesce();
			string keyPart;
			// Contact and Account ids both map to the contact packet.
			if ("Contact".AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.ContactPacket;
			}
			else if ("Account".AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.ContactPacket;
			}
			else if ("Event".AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.CalendarEntryPacket;
			}
			else if (EndpointTables.ExpenseActivity.AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.ExpenseActivityPacket;
			}
			else if (EndpointTables.Matter.AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.MatterPacket;
			}
			else if ("Profile".AsText().Equals(tableName))
			{
				keyPart = MigrationDbContextTables.UserPacket;
			}
			else if ("EmailMessage".AsText().Equals(tableName))
			{
				keyPart = "";
			}
			else if ("Account".AsText().Equals(tableName))
			{
				keyPart = "";
			}
			else
			{
				keyPart = "";
			}

			// Every branch that sets the outputs also breaks, so both are still blank on each
			// pass; the loop stops at the first id that has a packet or is non-blank.
			if (Id.IsBlank() && KeyPart.IsBlank() && keyPart.IsNotBlank())
			{
				Id = xId ?? "";
				KeyPart = keyPart;
				break;
			}
			else if (Id.IsBlank() && KeyPart.IsBlank() && keyPart.IsBlank() && xId.IsNotBlank())
			{
				// Fallback for tables without a packet, e.g. an EmailMessage id, which returns its
				// own key part.
				Id = xId ?? "";
				KeyPart = SalesForceId.GetKeyPart(xId).Coalesce();
				break;
			}
		}

		// Both stay empty when Ids is null, empty or all blank.
		return (Id, KeyPart);
	}
}
