/*
 * Raised when a response body cannot be deserialized.
 */
namespace UniversalMigrator.Connectivity.Yapp;

public class ApiException : Exception
{
    public ApiException(string message) : base(message) { }

}
