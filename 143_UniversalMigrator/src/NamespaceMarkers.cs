// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Abstraction
{
	/// <summary>
	/// The class is static and empty, so it can be neither instantiated nor called. Being internal
	/// keeps it out of reach of other assemblies.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Authorizations
{
	/// <summary>
	/// Every marker shares the name NamespaceMarker. The names never collide because each class
	/// sits in its own namespace.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Service
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service
{
	/// <summary>
	/// Declaring a nested namespace also declares its parents. These deeper markers therefore exist
	/// alongside the shallower ones rather than in place of them.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Attribute
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Connectivity
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service.HardwareSpecifications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Location
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Technology
{
	internal static class NamespaceMarker
	{
	}
}
