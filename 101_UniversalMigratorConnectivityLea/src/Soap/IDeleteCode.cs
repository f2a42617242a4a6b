namespace UniversalMigrator.Connectivity.LeapDesktop.Soap;

/// <summary>
///     Represents a deletable message body.
/// </summary>
public interface IDeleteCode
{
    /// <summary>
    ///     Gets or sets the delete code of the message body.
    /// </summary>
    string DeleteCode { get; init; }
}
