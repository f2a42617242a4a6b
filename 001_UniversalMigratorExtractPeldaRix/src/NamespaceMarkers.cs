// Namespaces of another version that files of this part import with a using of their own but take
// nothing from (the DataWindow tokens, the user-defined functions and this extractor's former
// converter, definition, provider and helper namespaces, and the former domain, record and model
// namespaces); each marker only makes its namespace exist.
namespace UniversalMigrator.Domain
{
	/// <summary>
	/// Empty, internal and static, so it cannot be instantiated and adds nothing that other
	/// assemblies can see. Its only effect is that the compiler counts UniversalMigrator.Domain as
	/// declared.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Domain.Legacy
{
	/// <summary>
	/// Every marker has the same class name without clashing, because each full name differs. A
	/// file that imports two of these namespaces and writes NamespaceMarker unqualified would get
	/// an ambiguous-reference error.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Domain.Scheduling
{
	/// <summary>
	/// The compiler knows a namespace only if a type is declared in it or in a namespace below it.
	/// Without this class, a using of UniversalMigrator.Storage.Domain.Scheduling would not
	/// compile.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Domain.Documents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Domain.Accounting
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extractors
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Visitors
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Targets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Helpers
{
	internal static class NamespaceMarker
	{
	}
}


namespace UniversalMigrator.Extract.PeldaRix.Definitions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.InferrencePayloads
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Providers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Converters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Converters.Data
{
	internal static class NamespaceMarker
	{
	}
}


namespace UniversalMigrator.Storage.Models.Relational
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Model
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Records
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inspection
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Internal
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Logging
{
	internal static class NamespaceMarker
	{
	}
}



namespace UniversalMigrator.Storage.Xml
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Scan
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Data.Text
{
	/// <summary>
	/// It is declared under System, but because it is internal, other assemblies importing
	/// System.Data.Text from their side see nothing added.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UserDefinedFunctions
{
	internal static class NamespaceMarker
	{
	}
}

namespace RecursiveDescent.Parsers
{
	internal static class NamespaceMarker
	{
	}
}


namespace RecursiveDescent.Parsers.DataWindow.Tokens
{
	/// <summary>
	/// This is the deepest namespace here, so only this class declares it. Deleting it would break
	/// every using of RecursiveDescent.Parsers.DataWindow.Tokens.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
