/*
 * Builds the request body for a task entry: callers set the Optional properties they want sent,
 * and GetNextContent, the RequestBase override, copies them into an ExpandoObject under camel-case
 * wire names through AddProperty. The matter, assignee and rate ids go in under dotted "links."
 * names with StringValue as a third argument, while the other fields pass only a name.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public class TaskEntryRequest : RequestBase
{
    /// <summary>
    /// Each AddProperty call returns the object the next call chains onto. The second argument is
    /// the key the service sees, so renaming a C# property leaves the payload unchanged, but
    /// editing the string changes it.
    /// </summary>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(Name, "name")
        .AddProperty(Status, "status")
        .AddProperty(Priority, "priority")
        .AddProperty(DueTimestamp, "dueTimestamp")
        .AddProperty(StartedTimestamp, "startedTimestamp")
        .AddProperty(CompletedTimestamp, "completedTimestamp")
        .AddProperty(LastModifiedTimestamp, "lastModifiedTimestamp")
        .AddProperty(ActualHours, "actualHours")
        .AddProperty(BillableHours, "billableHours")
        .AddProperty(Description, "description")
        .AddProperty(AssignedBy, "assignedBy")
        .AddProperty(CompleteDuringStep, "completeDuringStep")
        .AddProperty(CompleteBeforeStep, "completeBeforeStep")
        .AddProperty(MustStartBeforeTimestamp, "mustStartBeforeTimestamp")
        .AddProperty(ExpectedDurationValue, "expectedDurationValue")
        .AddProperty(ExpectedDurationUnits, "expectedDurationUnits")
        .AddProperty(IsBillingHold, "isBillingHold")
        .AddProperty(IsPartBilled, "isPartBilled")
        .AddProperty(ConfirmedNonBillable, "confirmedNonBillable")
        .AddProperty(ConfirmedNonBillableTimestamp, "confirmedNonBillableTimestamp")
        .AddProperty(HasTriggerDate, "hasTriggerDate")
        .AddProperty(TriggerField, "triggerField")
        .AddProperty(TriggerOffset, "triggerOffset")
        .AddProperty(TriggerWeekdaysOnly, "triggerWeekdaysOnly")
        .AddProperty(Matter_Id, "links.action", StringValue)
        .AddProperty(AssignedTo_Id, "links.assignee", StringValue)
        .AddProperty(Rate_Id, "links.rate", StringValue);

    /// <summary>
    /// Every property starts as a default-constructed Optional rather than null, so GetNextContent
    /// can hand the properties to AddProperty without a null check.
    /// </summary>
    public Optional<string> Name { get; set; } = new();
    public Optional<string> Status { get; set; } = new();
    /// <summary>
    /// The TaskPriority enum is passed with no third argument, unlike the billing behaviour enum on
    /// the time entry request, which goes through StringValue.
    /// </summary>
    public Optional<TaskPriority> Priority { get; set; } = new();
    /// <summary>
    /// The inner type is nullable, so a caller can assign null itself as the Optional's value.
    /// </summary>
    public Optional<DateTimeOffset?> DueTimestamp { get; set; } = new();
    public Optional<DateTimeOffset?> StartedTimestamp { get; set; } = new();
    public Optional<DateTimeOffset?> CompletedTimestamp { get; set; } = new();
    public Optional<DateTimeOffset?> LastModifiedTimestamp { get; set; } = new();
    public Optional<decimal?> ActualHours { get; set; } = new();
    public Optional<decimal?> BillableHours { get; set; } = new();
    public Optional<string> Description { get; set; } = new();
    public Optional<string> AssignedBy { get; set; } = new();
    public Optional<long?> CompleteDuringStep { get; set; } = new();
    public Optional<long?> CompleteBeforeStep { get; set; } = new();
    public Optional<DateTimeOffset?> MustStartBeforeTimestamp { get; set; } = new();
    public Optional<long?> ExpectedDurationValue { get; set; } = new();
    public Optional<string> ExpectedDurationUnits { get; set; } = new();
    public Optional<bool?> IsBillingHold { get; set; } = new();
    public Optional<bool?> IsPartBilled { get; set; } = new();
    public Optional<bool?> ConfirmedNonBillable { get; set; } = new();
    public Optional<DateTimeOffset?> ConfirmedNonBillableTimestamp { get; set; } = new();
    public Optional<bool?> HasTriggerDate { get; set; } = new();
    public Optional<string> TriggerField { get; set; } = new();
    public Optional<long?> TriggerOffset { get; set; } = new();
    public Optional<bool?> TriggerWeekdaysOnly { get; set; } = new();
    /// <summary>
    /// Matter, assignee and rate are sent by id under links.action, links.assignee and links.rate
    /// rather than under their own property names.
    /// </summary>
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<string> AssignedBy_Name { get; set; } = new();
    public Optional<long?> AssignedTo_Id { get; set; } = new();
    public Optional<long?> Rate_Id { get; set; } = new();
    public Optional<long?> ConfirmedNonBillableBy_Id { get; set; } = new();
}
