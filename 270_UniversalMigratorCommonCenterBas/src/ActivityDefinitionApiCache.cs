/*
 * Caches field and picklist-option definitions for activity records, built on the event-entry
 * object definition passed to the base cache. InitializeFields runs the base setup first, then
 * resolves each activity field against that definition. It then looks up specific picklist options
 * inside the completion-status and class fields, and exposes the results as read-only properties.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.CenterBase;


namespace UniversalMigrator.Common.CenterBase
{
    public class ActivityDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_ContactId { get; private set; }
        public FieldDefinitionJson Field_MatterId { get; private set; }
		public FieldDefinitionJson Field_Location { get; private set; }
		public FieldDefinitionJson Field_AllDayEvent { get; private set; }
		public FieldDefinitionJson Field_Completion_Date { get; private set; }
		public FieldDefinitionJson Field_Due_At { get; private set; }
        public FieldDefinitionJson Field_Start_At { get; private set; }
        public FieldDefinitionJson Field_End_At { get; private set; }
        public FieldDefinitionJson Field_Completion_Status { get; private set; }
        public OptionDefinitionJson Field_Status_Complete { get; private set; }
        public OptionDefinitionJson Field_Status_Other { get; private set; }
        public OptionDefinitionJson Field_Class_None { get; private set; }
        public OptionDefinitionJson Field_Class_Appointment { get; private set; }
        public OptionDefinitionJson Field_Class_Task { get; private set; }

        /// <summary>
        /// Puts "Subject" ahead of the labels the base class supplies, so it comes first in the
        /// returned array.
        /// </summary>
        protected override string[] Field_Subject_Labels()
        {
            var list = new List<string> { "Subject" };
            list.Add(base.Field_Subject_Labels());

			return list.ToArray();
        }

        protected override void InitializeFields()
        {
            // The base setup must run first, because the picklist lookups below read Field_Class
            // and Values.
            base.InitializeFields();

            var def = DefaultObjectDefinitions.EventEntry;

            // Contact and matter are reassigned on every call, while the fields below keep any
            // value already set and only look up the ones that are still null.
            Field_ContactId = Values.FindField(def, x => x.ContactId);
            Field_MatterId = Values.FindField(def, x => x.MatterId);
            Field_Location = Field_Location ?? Values.FindField(def, x => x.Location);
            // All-day is found by its label rather than through the event-entry definition, taking
            // the first match or null.
            Field_AllDayEvent = Field_AllDayEvent ?? Values.WhereLabel("AllDayEvent").FirstOrDefault();
            Field_Completion_Date = Field_Completion_Date ?? Values.FindField(def, x => x.Completion_Date);
            Field_Completion_Status = Field_Completion_Status ?? Values.FindField(def, x => x.Completion_Status);
            Field_Due_At = Field_Due_At ?? Values.FindField(def, x => x.Date_Due);
            Field_Start_At = Field_Start_At ?? Values.FindField(def, x => x.Date_From);
            Field_End_At = Field_End_At ?? Values.FindField(def, x => x.Date_Till);

            // Each option is the first picklist entry whose value matches the enum member name, or
            // null if none matches.
            Field_Status_Complete = Field_Completion_Status.WherePicklistValue(nameof(DefaultEventEntry.Completion_Status_Values.Complete)).FirstOrDefault();
            Field_Status_Other = Field_Completion_Status.WherePicklistValue(nameof(DefaultEventEntry.Completion_Status_Values.Other)).FirstOrDefault();

            Field_Class_Appointment = Field_Class.WherePicklistValue(nameof(DefaultEventEntry.Class_Values.Appointment)).FirstOrDefault();
            Field_Class_Task = Field_Class.WherePicklistValue(nameof(DefaultEventEntry.Class_Values.Task)).FirstOrDefault();
            Field_Class_None = Field_Class.WherePicklistValue(nameof(DefaultEventEntry.Class_Values.None)).FirstOrDefault();
        }

        public ActivityDefinitionApiCache()
            : base(DefaultObjectDefinitions.EventEntry)
        {
        }
    }
}
