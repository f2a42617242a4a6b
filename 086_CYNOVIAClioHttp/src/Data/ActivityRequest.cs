/*
 * Collects every field an activity can carry and turns them into one ExpandoObject for the request
 * body. The fee, time and expense request classes each build an instance of this class and fill
 * only their own fields. This makes it the one place where activity property names are mapped to
 * wire names.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class ActivityRequest : RequestBase
{
    public Optional<long?> Activity_Description_Id { get; set; } = new();
    public Optional<long?> Fixed_Fee_Category_Id { get; set; } = new();
    public Optional<long?> Utbms_Activity_Id { get; set; } = new();
    public Optional<long?> Utbms_Task_Id { get; set; } = new();
    public Optional<long?> Calendar_Entry_Id { get; set; } = new();
    public Optional<long?> Communication_Id { get; set; } = new();
    public Optional<long?> Contact_Note_Id { get; set; } = new();
    public Optional<long?> Expense_Category_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<long?> Matter_Note_Id { get; set; } = new();
    public Optional<long?> Task_Id { get; set; } = new();
    public Optional<long?> User_Id { get; set; } = new();
    public Optional<long?> Utbms_Expense_Id { get; set; } = new();
    public Optional<long?> Vendor_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();
    public Optional<bool?> Non_Billable { get; set; } = new();
    public Optional<bool?> No_Charge { get; set; } = new();
    public Optional<string?> Note { get; set; } = new();
	public Optional<decimal?> Price { get; set; } = new();
	public Optional<decimal?> Quantity { get; set; } = new();
    public Optional<string?> Reference { get; set; } = new();
    public Optional<bool?> Start_Timer { get; set; } = new();
    /// <summary>
    /// Type holds a non-nullable ActivityJsonType, unlike the other fields; each typed activity
    /// request in this document sets it to its own kind.
    /// </summary>
    public Optional<ActivityJsonType> Type { get; set; } = new();

	/// <summary>
	/// Linked records such as matter, user and vendor go through AddIdProperty under the linked
	/// object's name without the _id suffix. The two UTBMS ids use AddProperty with dotted keys
	/// under activity_description. Plain values keep their own names.
	/// </summary>
	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
        .AddIdProperty(Activity_Description_Id, "activity_description")
        .AddIdProperty(Fixed_Fee_Category_Id, "fixed_fee_category")
        .AddIdProperty(Calendar_Entry_Id, "calendar_entry")
        .AddIdProperty(Communication_Id, "communication")
        .AddIdProperty(Contact_Note_Id, "contact_note")
        .AddIdProperty(Expense_Category_Id, "expense_category")
        .AddIdProperty(Matter_Id, "matter")
        .AddIdProperty(Matter_Note_Id, "matter_note")
        .AddIdProperty(Task_Id, "task")
        .AddIdProperty(User_Id, "user")
        .AddIdProperty(Utbms_Expense_Id, "utbms_expense")
        .AddIdProperty(Vendor_Id, "vendor")
        .AddProperty(Utbms_Activity_Id, "activity_description.utbms_activity_id")
        .AddProperty(Utbms_Task_Id, "activity_description.utbms_task_id")
        .AddProperty(Date, "date")
        .AddProperty(Non_Billable, "non_billable")
        .AddProperty(No_Charge, "no_charge")
        .AddProperty(Note, "note")
        .AddProperty(Price, "price")
        .AddProperty(Quantity, "quantity")
        .AddProperty(Reference, "reference")
        .AddProperty(Start_Timer, "start_timer")
        .AddProperty(Type, "type");
}
