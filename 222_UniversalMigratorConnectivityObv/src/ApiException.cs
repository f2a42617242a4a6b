/*
 * Exception type for API failures; it declares no members beyond Exception.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public class ApiException : Exception
{
}
