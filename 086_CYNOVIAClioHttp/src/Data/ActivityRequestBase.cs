/*
 * Gathers the fields shared by every kind of activity request and, through ToActivityData, copies
 * them into an ActivityRequest, which the subclasses extend and return as their body. It does not
 * override GetNextContent, so each concrete subclass must supply it.
 */
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public abstract class ActivityRequestBase : RequestBase
{
    public Optional<long?> Calendar_Entry_Id { get; set; } = new();
    public Optional<long?> Communication_Id { get; set; } = new();
    public Optional<long?> Contact_Note_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<long?> Matter_Note_Id { get; set; } = new();
    public Optional<string?> Note { get; set; } = new();
    public Optional<bool?> StartTimer { get; set; } = new();
    public Optional<long?> Task_Id { get; set; } = new();
    public Optional<long?> User_Id { get; set; } = new();
    public Optional<bool?> Non_Billable { get; set; } = new();
    public Optional<bool?> No_Charge { get; set; } = new();

    /// <summary>
    /// Virtual so ExpenseActivityRequestBase can add its expense fields. StartTimer is copied into
    /// Start_Timer, and every field not listed keeps its default Optional.
    /// </summary>
    protected virtual ActivityRequest ToActivityData()
        => new ActivityRequest()
        {
            Calendar_Entry_Id = Calendar_Entry_Id,
            Communication_Id = Communication_Id,
            Contact_Note_Id = Contact_Note_Id,
            Date = Date,
            Matter_Id = Matter_Id,
            Matter_Note_Id = Matter_Note_Id,
            Note = Note,
            Start_Timer = StartTimer,
            Task_Id = Task_Id,
            User_Id = User_Id,
            Non_Billable = Non_Billable,
            No_Charge = No_Charge
        };
}
