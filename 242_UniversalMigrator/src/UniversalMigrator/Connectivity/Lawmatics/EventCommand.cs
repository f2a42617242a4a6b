/*
 * Describes an event write as a Command with fourteen Optional fields, each declared required.
 * GetNextContent adds these fields to the request content after whatever the base Command puts
 * there. Callers either set the fields in an object initializer or start from the parameterless
 * constructor.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record EventCommand : Command
    {

        /// <summary>
        /// Required keeps each Optional from being skipped at construction, so leaving a field out
        /// is always an explicit choice; an update that sends only some fields starts from the
        /// constructor below, which leaves every field unset.
        /// </summary>
        public required Optional<string> Name {get; init;}

        public required Optional<string> Description {get; init;}

        public required Optional<DateTimeOffset> Start_Date {get; init;}

        public required Optional<DateTimeOffset> End_Date {get; init;}

        public required Optional<ImmutableList<string>> User_Ids {get; init;}

        public required Optional<bool> All_Day {get; init;}

        public required Optional<JsonType> Eventable_Type {get; init;}

        public required Optional<string> Eventable_Id {get; init;}

        public required Optional<string> Event_Type_Id {get; init;}

        public required Optional<string> Location_Id {get; init;}

        /// <summary>
        /// Reminder_Delay_Length is a long here, matching the long? read back in
        /// EventJsonAttributes.
        /// </summary>
        public required Optional<long> Reminder_Delay_Length {get; init;}

        public required Optional<EventJsonReminderType> Reminder_Type {get; init;}

        public required Optional<bool> Send_Invites {get; init;}

        public required Optional<bool> No_Show {get; init;}

        /// <summary>
        /// Starts from the base content and chains one AddCustom per field, passing each value with
        /// its property name from nameof. For example, Reminder_Type is passed under the name
        /// "Reminder_Type", so renaming a property also changes the name handed to AddCustom.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent() => base.GetNextContent()
            .AddCustom(Name, nameof(Name))
            .AddCustom(Description, nameof(Description))
            .AddCustom(Start_Date, nameof(Start_Date))
            .AddCustom(End_Date, nameof(End_Date))
            .AddCustom(User_Ids, nameof(User_Ids))
            .AddCustom(All_Day, nameof(All_Day))
            .AddCustom(Eventable_Type, nameof(Eventable_Type))
            .AddCustom(Eventable_Id, nameof(Eventable_Id))
            .AddCustom(Event_Type_Id, nameof(Event_Type_Id))
            .AddCustom(Location_Id, nameof(Location_Id))
            .AddCustom(Reminder_Delay_Length, nameof(Reminder_Delay_Length))
            .AddCustom(Reminder_Type, nameof(Reminder_Type))
            .AddCustom(Send_Invites, nameof(Send_Invites))
            .AddCustom(No_Show, nameof(No_Show))
        ;

        /// <summary>
        /// SetsRequiredMembers tells the compiler that this constructor satisfies all fourteen
        /// required members, so new EventCommand() compiles without an initializer that names each
        /// of them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public EventCommand()
        {}
    }
}
