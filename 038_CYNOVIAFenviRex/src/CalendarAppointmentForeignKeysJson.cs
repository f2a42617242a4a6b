/*
 * Holds a calendar appointment's six foreign keys as strings in an immutable record derived from
 * ForeignKeysJson. None carries a converter, unlike the attendee record's Participant. Printing,
 * hashing, equality and copying each call the base first and then cover the same six properties in
 * the same order, so a new key must be added in all four places.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record CalendarAppointmentForeignKeysJson : ForeignKeysJson
    {
        public string Calendar { get; init; }
        public string Action { get; init; }
        public string CreatedBy { get; init; }
        public string DataCollection { get; init; }
        public string DataCollectionField { get; init; }
        public string CalendarRecurrence { get; init; }

        /// <summary>
        /// Emits the literal type name, " { ", the members and then " }", the space coming from
        /// PrintMembers returning true.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("CalendarAppointmentForeignKeysJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // A comma separates base output from Calendar only when the base reports it wrote
            // something; null keys print as empty, as in "Calendar = , Action = 7".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Calendar = ");
            builder.Append((object)Calendar);
            builder.Append(", Action = ");
            builder.Append((object)Action);
            builder.Append(", CreatedBy = ");
            builder.Append((object)CreatedBy);
            builder.Append(", DataCollection = ");
            builder.Append((object)DataCollection);
            builder.Append(", DataCollectionField = ");
            builder.Append((object)DataCollectionField);
            builder.Append(", CalendarRecurrence = ");
            builder.Append((object)CalendarRecurrence);
            return true;
        }
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by -1521134295 and adds the next key's hash,
            // Calendar first and CalendarRecurrence last.
            return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Calendar)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Action)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CreatedBy)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DataCollection)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DataCollectionField)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CalendarRecurrence)));
        }
        public virtual bool Equals(CalendarAppointmentForeignKeysJson other)
        {
            // Keys compare ordinally and case-sensitively; a null and an empty string differ, so
            // they make two records unequal.
            return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Calendar, other.Calendar) && EqualityComparer<string>.Default.Equals(Action, other.Action) && EqualityComparer<string>.Default.Equals(CreatedBy, other.CreatedBy) && EqualityComparer<string>.Default.Equals(DataCollection, other.DataCollection) && EqualityComparer<string>.Default.Equals(DataCollectionField, other.DataCollectionField) && EqualityComparer<string>.Default.Equals(CalendarRecurrence, other.CalendarRecurrence)));
        }
        /// <summary>
        /// Runs for with-expressions: after the base copy, all six string references are assigned
        /// from the original.
        /// </summary>
        protected CalendarAppointmentForeignKeysJson(CalendarAppointmentForeignKeysJson original) : base(original)
        {
            Calendar = original.Calendar;
            Action = original.Action;
            CreatedBy = original.CreatedBy;
            DataCollection = original.DataCollection;
            DataCollectionField = original.DataCollectionField;
            CalendarRecurrence = original.CalendarRecurrence;
        }

        public CalendarAppointmentForeignKeysJson()
        {
        }
    }


}
