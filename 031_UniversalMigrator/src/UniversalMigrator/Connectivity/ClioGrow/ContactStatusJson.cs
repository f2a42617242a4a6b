/*
 * Models a named contact status paired with an intake status; debugger text shows the intake
 * status as type and the name as data.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record ContactStatusJson : JsonBase
{
    public required string Name { get; init; }

    public required IntakeStatus Intake_Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Intake_Status).Data.Add(Name);
}
