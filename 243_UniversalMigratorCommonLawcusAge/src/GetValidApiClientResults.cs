namespace UniversalMigrator.Common.Lawcus.Agents;

/// <summary>
/// The signed-in clients that passed the checks, with their users and team scopes.
/// </summary>
public record GetValidApiClientResults : GetValidApiClientResults<UserJson, ApiClient, ApiClientScope>;
