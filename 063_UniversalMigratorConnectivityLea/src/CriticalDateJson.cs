/*
 * Record for one critical date, holding its name, raw date text, confirmation state, sort order
 * and optional calculation source ids; its debugger display shows the id, name and date.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record CriticalDateJson : DisplayRecord
{
    public string Id { get; init; } = default!;

    public string Name { get; init; } = default!;

    public string Date { get; init; } = default!;

    public bool Confirmed { get; init; }

    public string ConfirmStatus { get; init; } = default!;

    public long Order { get; init; }

    public string Status { get; init; } = default!;

    public bool IsConfirmable { get; init; }

    public string DisplayName { get; init; } = default!;

    public object CalculationFieldId { get; init; } = default!;

    public object CalculationTableId { get; init; } = default!;

    public bool? AutoCalc { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Id)
        .Data.Add(Name)
        .Data.Add(Date)
        .If(IsConfirmable, Then => Then.Status.Is(Confirmed, "confirmed"));
}
