using System.Collections.Immutable;
using System.Net;

namespace UniversalMigrator.Connectivity.NordVpn.Connectivity;

/// <summary>
/// A proxy that sends each request through the next address of its list in turn, with the same
/// credentials for all; with an empty list requests go direct.
/// </summary>
public class RotateWebProxy : IWebProxy
{
	private int Next = -1;

	public ICredentials? Credentials { get; set; }

	public ImmutableArray<Uri> ProxyList { get; init; } = [];

	public Uri? GetProxy(Uri destination)
	{
		Uri? Result = null;

		if (!ProxyList.IsDefaultOrEmpty)
		{
			var Index = (int)((uint)Interlocked.Increment(ref Next) % (uint)ProxyList.Length);
			Result = ProxyList[Index];
		}

		return Result;
	}

	public bool IsBypassed(Uri host) => ProxyList.IsDefaultOrEmpty;
}

// A class that the rotator imports with a using static but takes nothing from; the marker only makes
// it exist.
public static class OrderByHandle
{
}
