/*
 * Describes the service and technology records read from the server listing, fixes the technology
 * identifier strings, and builds web-proxy URIs from server host names. GetProxyUris maps servers
 * or views through GetProxyUri and drops entries that yield no URI.
 * NordWebProxyServerFilterOptions carries the delegates that allow, order and validate candidate
 * servers, and its OrderBy delegate receives an OrderByArgs holding the current ordering and a
 * history dictionary.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text.RegularExpressions;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServiceJson : JsonBase
{
	public string Name { get; init; } = null!;

	public ServiceJsonIdentifier Identifier { get; init; }

	#region DebuggerDisplay
	///  <summary>
	///  Provides additional debugger information for the current instance.
	/// </summary>
	/// <param name="Builder">A builder to which information of the current instance is to be written.</param>
	/// <returns>The builder with the information of the current instance added.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Identifier)
		.Data.Add(Name);

	#endregion
}


public record TechnologyJson : JsonBase
{
	public string Name { get; init; } = null!;
    public string Identifier { get; init; } = null!;

    #region DebuggerDisplay
	///  <summary>
	///  Provides additional debugger information for the current instance.
	/// </summary>
	/// <param name="Builder">A builder to which information of the current instance is to be written.</param>
	/// <returns>The builder with the information of the current instance added.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Identifier);
	#endregion
}

/// <summary>
/// Each value is a get-only property with an initializer, so it is created once and cannot be
/// reassigned by callers.
/// </summary>
public static class TechnologyJsonIdentifier
{
	public static string IkeV2 { get; } = "ikev2";
	public static string OpenVpn_Udp { get; } = "openvpn_udp";
	public static string OpenVpn_Tcp { get; } = "openvpn_tcp";
	public static string Proxy_Ssl { get; } = "proxy_ssl";
	public static string Proxy_Ssl_CyberSec { get; } = "proxy_ssl_cybersec";
	public static string WireGuard_Udp { get; } = "wireguard_udp";
	public static string WireGuard_Tcp { get; } = "wireguard_tcp";
	public static string OpenVpn_Dedicated_Udp { get; } = "openvpn_dedicated_udp";
	public static string OpenVpn_Dedicated_Tcp { get; } = "openvpn_dedicated_tcp";
	public static string OpenVpn_Xor_Udp { get; } = "openvpn_xor_udp";
	public static string OpenVpn_Xor_Tcp { get; } = "openvpn_xor_tcp";
	public static string Socks { get; } = "socks";
	public static string NordWhisper { get; } = "nordwhisper";
	public static string NordWhisper_Udp { get; } = "nordwhisper_udp";
	public static string Proxy_CyberSec { get; } = "proxy_cybersec";
}



#region Extensions
public static class NordProxyUris
{
	[return: NotNullIfNotNull(nameof(Input))]
	public static Uri? GetProxyUri(ServerJson? Input) => GetProxyUri(Input?.Hostname);

	[return: NotNullIfNotNull(nameof(Input))]
	public static Uri? GetProxyUri(ServerView? Input) => GetProxyUri(Input?.Hostname);

	[return: NotNullIfNotNull(nameof(HostName))]
	public static Uri? GetProxyUri(string? HostName)
	{
		Uri? Result = null;

		if (HostName.IsNotBlank())
		{
			Result = new Uri($"https://{HostName}:89");
		}

		return Result;
	}

	/// <summary>
	/// Takes each argument's ProxyUri as already built and skips null ones, so no host-name checks
	/// are repeated here.
	/// </summary>
	public static ImmutableArray<Uri> GetProxyUris(params IEnumerable<ValidateProxyAsyncArgs> Input) =>
		Input.EmptyIfNull()
		.Select(x => x.ProxyUri)
		.WhereIsNotNull()
		.ToImmutableArray();

	/// <summary>
	/// Servers whose Hostname is blank produce no URI and are left out, so the result can be
	/// shorter than the input.
	/// </summary>
	public static ImmutableArray<Uri> GetProxyUris(params IEnumerable<ServerJson> Input) =>
		Input.EmptyIfNull()
		.Select(GetProxyUri)
		.WhereIsNotNull()
		.ToImmutableArray();

	public static ImmutableArray<Uri> GetProxyUris(params IEnumerable<ServerView> Input) =>
		Input.EmptyIfNull()
		.Select(GetProxyUri)
		.WhereIsNotNull()
		.ToImmutableArray();
}
#endregion



public record NordWebProxyServerFilterOptions : DisplayRecord
{
	public Regex ServerName { get; init; } = RegularExpressions.Any;

	/// <summary>
	/// The default accepts every server view.
	/// </summary>
	public Func<ServerView, bool> IsAllowed { get; init; } = _ => true;

	/// <summary>
	/// The default returns Source unchanged, keeping the order it arrived in.
	/// </summary>
	public Func<OrderByArgs, IOrderedEnumerable<ServerView>> OrderBy { get; init; } = x => x.Source;

	public TimeSpan ViewRefreshInterval { get; init; } = TimeSpans.OneHour;
	public TimeSpan ResultValidFor { get; init; } = TimeSpans.OneHour;

	public bool ValidateProxy { get; init; } = true;

	/// <summary>
	/// The default validator reports every proxy as valid.
	/// </summary>
	public Func<ValidateProxyAsyncArgs, Task<bool>> ValidateProxyAsync { get; init; } = async _ => true;

    /// <summary>
    /// Required, so every options instance must state these credentials when it is created.
    /// </summary>
    public required ImmutableArray<ICredentials> ValidateProxyCredentials { get; init; }

    public required Shard Shard { get; init; }
}


/// <summary>
/// Source is already an IOrderedEnumerable, so an OrderBy delegate can add ThenBy steps to it, and
/// History is keyed by a long.
/// </summary>
public record OrderByArgs : DisplayRecord
{
	public required IOrderedEnumerable<ServerView> Source { get; init; } = null!;
	public required ImmutableDictionary<long, HistoryEntry> History { get; init; } = null!;
}
