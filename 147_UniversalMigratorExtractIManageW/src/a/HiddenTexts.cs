// Stand-ins for the text tables that the iManage Work extract agents read: the store's reference code
// prefixes, the id parts of the security records, and the fallbacks for a missing name. Their text is
// not in this repository: each constant or property gives its own name.
namespace UniversalMigrator.Storage.Internal.Private
{
	internal static class ReferenceCodes
	{
		public const string CustomFieldDefinition = nameof(CustomFieldDefinition);
	}
}

namespace UniversalMigrator.Extract.IManageWork
{
	internal static class ItemTypes
	{
		public const string Security = nameof(Security);
		public const string Inherited = nameof(Inherited);
		public const string Access = nameof(Access);
	}

	internal static partial class AgentHelpers
	{
		public static string Unnamed { get; } = nameof(Unnamed);
	}
}

namespace UniversalMigrator.Extract.IManageWork.Agents
{
	internal static class Agents
	{
		public const string UNKNOWN = nameof(UNKNOWN);
	}
}
