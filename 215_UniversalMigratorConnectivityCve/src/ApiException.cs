namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// An error that the API reported.
/// </summary>
public class ApiException : Exception
{
    public ApiException(string? Message, Exception? InnerException = default)
        : base(Message, InnerException)
    {
    }
}
