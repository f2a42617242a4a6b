/*
 * Exception type with no members beyond those of the base Exception.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ApiException : Exception
{
    public ApiException()
    {
    }
}
