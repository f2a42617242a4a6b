/*
 * Declares a query endpoint on the default path Person and its record, which extends the shared
 * party base with name, spouse, contact and personal fields.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class PersonEndpoint : QueryEndpoint<PersonJson>
{
    protected override string GetDefaultPath()
        => "Person";
}

public record PersonJson : PartyJsonBase
{
    public string? FirstName { get; init; }
    public string? MiddleName { get; init; }
    public string? LastName { get; init; }
    public string? NamePrefix { get; init; }
    public string? NameSuffix { get; init; }
    public string? SSN { get; init; }
    public string? Gender { get; init; }
    public string? SpouseFirstName { get; init; }
    public string? SpouseMiddleName { get; init; }
    public string? SpouseLastName { get; init; }
    /// <summary>
    /// Children is a single nullable string, not a collection.
    /// </summary>
    public string? Children { get; init; }
    public string? NickName { get; init; }
    public string? Email { get; init; }
    /// <summary>
    /// Non-nullable, so a payload without DeceasedFlag leaves it false.
    /// </summary>
    public bool DeceasedFlag { get; init; }
    public string? PersonNotes { get; init; }
    public DateTimeOffset? DateOfBirth { get; init; }


    /// <summary>
    /// Adds the email to what the party base shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Email);
}
