namespace UniversalMigrator.Connectivity.Cvent;

internal static class AggregateExceptions
{
    /// <summary>
    /// One exception carrying all the given ones.
    /// </summary>
    public static AggregateException Create(IEnumerable<Exception> Exceptions) => new(Exceptions);
}
