/*
 * Links a contact id to a contact category id; the debugger display shows only what the base
 * builds.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactCategoryParticipantJson: JsonBase<string>
{
    public string? ContactId { get; init; }

    public string? ContactCategoryId { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
