/*
 * Describes an attorney keyed by a string id.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record AttorneyJson : JsonBase<string>
{
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    public string? Email { get; init; }
    public string? OrgCode { get; init; }

    /// <summary>
    /// Shows Email as data and the first and last names together as postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email).Postfix.Add([FirstName, LastName]);
}
