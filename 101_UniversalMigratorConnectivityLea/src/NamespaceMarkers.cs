// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Connectivity.Endpoint
{
	/// <summary>
	/// A using directive that names a namespace nothing declares fails to compile; an empty static
	/// internal class is the least that declares one, and it can't be instantiated or seen outside
	/// this assembly.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Host.Connectivity
{
	/// <summary>
	/// Every marker has the simple name NamespaceMarker, which never clashes because each sits in a
	/// different namespace. A file that imports two of these namespaces cannot name NamespaceMarker
	/// unqualified without an ambiguity error.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Web.WebServiceReference
{
	/// <summary>
	/// Removing a marker makes every using of its namespace a build error unless some other type in
	/// the compilation declares that namespace.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackagePost
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackageGet
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Options
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffRoles
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffMembers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.SearchMatters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InterestBearingDeposit
{
	/// <summary>
	/// Once another type is declared in the same namespace, this marker no longer decides whether
	/// the namespace exists.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.OfficeLedger
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.RateClass
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentRegister
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoverySearch
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DateSpan
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Domain
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Services
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserGroup
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Transaction
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TaskV2
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ProductSubscriptions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.NoteCard
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Matters
{
	/// <summary>
	/// Json.Data.Matters and Json.Data.Matter, just below, are two separate namespaces that differ
	/// by one letter, and each needs its own marker.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Matter
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.LeapData.Sync
{
	/// <summary>
	/// Declaring LeapData.Sync also declares its parent Json.Data.LeapData, so a using of that
	/// parent compiles with no marker of its own.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentPacket
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Document
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DesignToken
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecovery
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CaseManagement.CostRecovery
{
	/// <summary>
	/// This CostRecovery is nested under CaseManagement and is distinct from Json.Data.CostRecovery
	/// above; its marker also brings Json.Data.CaseManagement into being.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Blob
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.AnticipatedDisbursement
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Conversion
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Authentication
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Auth
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.ComponentModel
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Text.Json.DebuggerDisplayBuilder
{
	/// <summary>
	/// Namespaces are open across assemblies, so this adds a child namespace under System.Text.Json
	/// inside this assembly only; the marker is internal, so no other assembly sees it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Caching
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Diagnostics
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Settings
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Endpoints
{
	/// <summary>
	/// Endpoints here and Connectivity.Endpoint at the top are unrelated namespaces; the plural and
	/// singular forms are not interchangeable in a using.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CalendarManagement
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetail.Physical
{
	/// <summary>
	/// The marker in InvoiceDetail.Physical also makes Json.Data.InvoiceDetail exist.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Fields
{
	/// <summary>
	/// Soap.Data.Fields and Soap.Data.CalendarManagement both sit under Soap.Data, which they
	/// declare between them, beside Soap.Web.WebServiceReference.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
