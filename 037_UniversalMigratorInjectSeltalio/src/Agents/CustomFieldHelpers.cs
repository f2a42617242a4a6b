/*
 * Maps a storage table type to the target system's object name used for schema lookups; any other
 * type gives an empty string, which callers treat as blank and skip.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Seltalio.Agents
{
	internal static class CustomFieldHelpers
	{
		public static string TableName(string Input)
		{
			if (Input == MigrationDbContextTables.ContactPacket)
			{
				return "Account";
			}
			else if (Input == MigrationDbContextTables.MatterPacket)
			{
				return UniversalMigrator.Connectivity.Seltalio.EndpointTables.Matter;
			}
			else if (Input == MigrationDbContextTables.PracticeAreaPacket)
			{
				return "seltalio_pm__PracticeArea__c";
			}
			else if (Input == MigrationDbContextTables.UserPacket)
			{
				return "User";
			}
			else
			{
				return "";
			}
		}
	}
}
