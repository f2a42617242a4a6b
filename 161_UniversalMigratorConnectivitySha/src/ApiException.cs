/*
 * Exception type that Endpoint throws for unsuccessful responses, with an optional message.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public class ApiException(string? Message = null) : Exception(Message) { }
