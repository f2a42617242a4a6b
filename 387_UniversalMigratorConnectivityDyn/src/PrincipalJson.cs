namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Base of the rows that can own records (users and teams).
/// </summary>
public abstract record PrincipalJson : AuditBaseJson;
