using UniversalMigrator.Connectivity.Advologix;

namespace UniversalMigrator.Common.Advologix.Agents;

/// <summary>
/// The API names of the tables whose schema is cached, as this system names them.
/// </summary>
public static class TableNameInternals
{
	public static class Local
	{
		public const string Account = EndpointTables.Account;
		public const string Matter = EndpointTables.Matter;
	}
}
