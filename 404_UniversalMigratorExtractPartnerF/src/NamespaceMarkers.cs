// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace System.DataEntities.Extensions
{
	/// <summary>
	/// These three markers also declare System.DataEntities, alongside the platform's System
	/// namespaces; each leaf gets its own marker for its own using.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace System.DataEntities.Metadata.Builders.Options
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.DataEntities.Ranges
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Arguments
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Actions.CaseCounting
{
	/// <summary>
	/// Declaring this namespace also declares UniversalMigrator.Engine.Actions, which has no marker
	/// of its own.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Agents.Actions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Data
{
	/// <summary>
	/// A using of Data does not import Data.Entities, so the two namespaces carry separate markers.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Data.Entities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Routing
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Agents.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Data
{
	/// <summary>
	/// Storage.Data, Storage.Agents.Data and Storage.Metadata.Builders are separate namespaces,
	/// each imported by its own using and each marked here.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Metadata.Builders
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Query
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Query.ComplexTypes
{
	/// <summary>
	/// Framework.Query.ComplexTypes needs a marker apart from Framework.Query, since importing the
	/// parent brings none of its children.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Threading.LookupTables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
