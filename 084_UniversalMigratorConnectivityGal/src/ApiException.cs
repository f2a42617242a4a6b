/*
 * Defines an exception for API failures that carries only a message.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public class ApiException(string message) : Exception(message);
