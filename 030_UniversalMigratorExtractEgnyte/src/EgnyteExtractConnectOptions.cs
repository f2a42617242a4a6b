namespace UniversalMigrator.Extract.Egnyte;

/// <summary>Options for connecting to an Egnyte domain as a source.</summary>
/// <param name="ApiDomain">Egnyte subdomain, full host, or custom API domain.</param>
/// <param name="AccessToken">OAuth bearer token.</param>
public sealed record EgnyteExtractConnectOptions(string ApiDomain, string AccessToken);
