// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace CsvHelper.Configuration
{
	/// <summary>
	/// An empty static class that cannot be instantiated and, being internal, is not visible
	/// outside this assembly.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace CsvHelper.Configuration.Attributes
{
	/// <summary>
	/// A using of CsvHelper.Configuration does not import this nested namespace, so the nested one
	/// carries a marker of its own.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Errors
{
	/// <summary>
	/// Every marker has the same name in its own namespace, so the markers do not clash; a file
	/// that imports two of these namespaces and writes NamespaceMarker alone would find the name
	/// ambiguous.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.WordPress
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.IO
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Console
{
	/// <summary>
	/// Code inside a namespace under Framework that writes Console alone, meaning the system
	/// console type, finds this Framework.Console namespace first when System is imported only at
	/// the top of the file.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Exceptions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Compilation
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Contexts
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Secrets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Dtos
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Clients
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.WebScraping
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Text
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Serialization
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Serialization.Json.Extensions
{
	/// <summary>
	/// Declaring this nested namespace also declares Framework.Serialization.Json, so a using of
	/// that middle namespace resolves without a marker of its own.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Exceptions.Persistence
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Diagnostics
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Diagnostics.Tracing.LogOnce
{
	/// <summary>
	/// Declaring this namespace also brings Framework.Diagnostics.Tracing into being, even though
	/// no marker sits in it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Csv
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.ExtensionMethods.ObjectSerialization
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.References.ExtensionMethods
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.License
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extractor
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Launcher
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.ValueConverters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Firebird
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Content
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Exceptions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.User
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Storage.Initializers
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Storage.EntityFrameworkCore.Providers
{
	/// <summary>
	/// Together with the Initializers marker above, this one also brings Framework.Storage and
	/// Framework.Storage.EntityFrameworkCore into being.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.HTTP
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Engines
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Data.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Agent
{
	/// <summary>
	/// Framework.Agent and Framework.Agents differ by one letter, yet they are separate namespaces,
	/// and each needs its own marker.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace CleanArchitecture.Framework.Storage.Packets.Options
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Options
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Mapped_Records
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Produced_Records
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Clients.IntersolP3W
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Clients.IntersolP3W.Request
{
	/// <summary>
	/// Request and Response are separate from their parent IntersolP3W namespace, and a using of
	/// the parent imports neither, so each carries its own marker.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Clients.IntersolP3W.Response
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Assembly
{
	/// <summary>
	/// Code in a namespace under UniversalMigrator that writes Assembly alone, meaning the
	/// reflection type, finds this namespace first unless System.Reflection is imported inside that
	/// namespace declaration.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
