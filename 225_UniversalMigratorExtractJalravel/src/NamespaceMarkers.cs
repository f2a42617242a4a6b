// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.Jalravel.Objects
{
	/// <summary>
	/// Like the other markers here, this is an empty internal static class. Deleting it breaks any
	/// using directive that names this namespace, unless another type in the compilation declares
	/// it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Jalravel.Resources
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Model
{
	/// <summary>
	/// This namespace lies outside UniversalMigrator.Extract.Jalravel, yet it is declared here. A
	/// second NamespaceMarker declared in this namespace within the same compilation would be a
	/// duplicate-definition error.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Model.Reconstruction
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Model.Modifications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Source
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Verticals.ContractManagement.Migration
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Attributes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Attributes.Modifications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Formats
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Models.Modifications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Models.Internal
{
	/// <summary>
	/// Being internal keeps each marker out of the view of other assemblies.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Modifications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Data
{
	internal static class NamespaceMarker
	{
	}
}
