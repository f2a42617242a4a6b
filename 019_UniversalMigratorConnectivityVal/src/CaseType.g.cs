using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public record CaseTypeGetJsonChecklistPhase : JsonRecord<string>
{
    public required long Number { get; init; }
    public required string Phase { get; init; }
    public required object? CasePhase { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}

public record CaseTypeGetJsonPreferences : JsonRecord
{
    public required string CaseType { get; init; }
    public required string Header { get; init; }
    public required string Description { get; init; }
    public required string PracticeArea { get; init; }
    public required bool LimApplicable { get; init; }
    public required bool AllowFutureDateOfIncident { get; init; }
    public required bool TrackTime { get; init; }
    public required bool Active { get; init; }
    public required bool EnableDisbursements { get; init; }
    public required bool EnableSettlements { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Header);
}

public record CaseTypeGetJson : JsonRecord<string>
{
    public required CaseTypeGetJsonPreferences? Preferences { get; init; }
    public required CaseTypeGetJsonScreenLabels? ScreenLabels { get; init; }
    public required ImmutableArray<CaseTypeGetJsonChecklistPhase>? ChecklistPhases { get; init; }
    public required ImmutableArray<CaseTypeGetJsonCaseDate>? CaseDates { get; init; }
    public required ImmutableArray<CaseTypeGetJsonStaffAssignment>? StaffAssignment { get; init; }
    public required ImmutableArray<CaseTypeGetJsonTab>? Tabs { get; init; }
}

public record CaseTypeGetJsonScreenLabels : DisplayRecord
{
    public required string AltCaseNum1 { get; init; }
    public required string AltCaseNum2 { get; init; }
    public required string DateOfaccident { get; init; }
    public required string Party { get; init; }
    public required string InsuranceMinimum { get; init; }
    public required string InsuranceMaximum { get; init; }
}

public record CaseTypeGetJsonStaffAssignment : JsonRecord<string>
{
    public required long DisplayOrder { get; init; }
    public required bool Primary { get; init; }
    public required bool Required { get; init; }
    public required object? EstimatedTimeSpend { get; init; }
    public required CaseTypeGetJsonStaffAssignmentStaffRole StaffRole { get; init; }
    public required object? DefaultStaff { get; init; }
}

public record CaseTypeGetJsonStaffAssignmentStaffRole : JsonRecord<string>
{
}
