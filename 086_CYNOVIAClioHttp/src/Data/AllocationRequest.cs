/*
 * Describes an allocation and builds its body: bill and matter go in as id properties, the parent
 * as the dotted keys parent.id and parent.type, then amount and date.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AllocationRequest : RequestBase
{
    /// <summary>
    /// Bill, Matter and the parent fields are init-only and can be set only during construction;
    /// Amount and Date stay settable.
    /// </summary>
    public Optional<long?> Bill { get; init; } = new();
    public Optional<long?> Matter { get; init; } = new();
    public Optional<long?> Parent_Id { get; init; } = new();
    public Optional<PolymorphicObjectType> Parent_Type { get; init; } = new();
    public Optional<decimal?> Amount { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();

	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
        .AddIdProperty(Bill, "bill")
        .AddIdProperty(Matter, "matter")
        .AddProperty(Parent_Id, "parent.id")
        .AddProperty(Parent_Type, "parent.type")
        .AddProperty(Amount, "amount")
        .AddProperty(Date, "date");
}
