namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A call the service refused; the message is the service's own when it gave one.
/// </summary>
public class ApiException(string Message) : Exception(Message);
