/*
 * Immutable records for an activity description read from JSON: the description with its name,
 * visibility flags, optional type, referenced codes, groups and rate, plus a nested rate record.
 * Both records add their own fields to debugger text through the base DisplayBuilder chain.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record ActivityDescriptionJson : JsonBase<long, ActivityDescriptionJson>,
    IActivityDescription, IUtbms_Activity_Id,
    IUtbms_Task_Id
{
    /// <summary>
    /// Name stays null at runtime unless an initializer or deserializer sets it; null! only
    /// silences the nullable warning.
    /// </summary>
    public string Name { get; init; } = null!;
    public bool Visible_To_Co_Counsel { get; init; }
    public bool Default { get; init; }
    public ActivityDescriptionType? Type { get; init; }
    public bool Accessible_To_User { get; init; }
    public IdReferenceJson<long, UtbmsCodeJson>? Utbms_Activity { get; init; }
    public IdReferenceJson<long, UtbmsCodeJson>? Utbms_Task { get; init; }
    public ImmutableArray<IdReferenceJson<long, GroupJson>>? Groups { get; init; }
    public ActivityDescriptionRateJson? Rate { get; init; }

    // Debug
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Name);
    #region ITaskTimekeeping

    /// <summary>
    /// The explicit interface members expose just the referenced Id and yield null when the
    /// reference itself is absent.
    /// </summary>
    long? IUtbms_Activity_Id.Utbms_Activity_Id
        => Utbms_Activity?.Id;
    long? IUtbms_Task_Id.Utbms_Task_Id
        => Utbms_Task?.Id;

    #endregion
}

public record ActivityDescriptionRateJson : JsonRecord
{
    public decimal? Amount { get; init; }
    public ActivityDescriptionRateType Type { get; init; }
    public ActivityDescriptionHierarchyType Hierarchy { get; init; }

    // Debug
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Amount);
}
