/*
 * Holds an event's fields as read back, all required and init-only. All_Day, Reminder_Type,
 * Reminder_Delay_Length, Send_Invites and Zoom_Us_Meeting_Url are nullable, while Name,
 * Description, both dates and Reminder_Sent are declared non-nullable.
 */
using System;
using System.Numerics;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record EventJsonAttributes : JsonAttributes
    {
        public required string Name {get; init;}

        public required string Description {get; init;}

        public required bool? All_Day {get; init;}

        public required DateTimeOffset Start_Date {get; init;}

        public required DateTimeOffset End_Date {get; init;}

        public required EventJsonReminderType? Reminder_Type {get; init;}

        public required long? Reminder_Delay_Length {get; init;}

        public required bool Reminder_Sent {get; init;}

        public required IdReferenceJson<long, LocationJsonAttributes> Location {get; init;}

        public required bool? Send_Invites {get; init;}

        public required string? Zoom_Us_Meeting_Url {get; init;}

        /// <summary>
        /// Appends Name to the data of the base debugger display, so an event is labelled by its
        /// name in the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

        public EventJsonAttributes()
        {}
    }
}
