namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Base of the rows that share the activity tables' key (see <see cref="ActivityPointerJson"/>).
/// </summary>
public abstract record CrmBaseEntity : AuditBaseJson;
