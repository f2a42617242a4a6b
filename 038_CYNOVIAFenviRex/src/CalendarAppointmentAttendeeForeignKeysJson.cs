/*
 * Holds an attendee's foreign keys as an immutable record: the appointment reference as a string
 * and the participant as a nullable long. The explicit ToString, PrintMembers, GetHashCode, Equals
 * and copy constructor each extend the ForeignKeysJson versions by calling base first, so
 * inherited members come before these two.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record CalendarAppointmentAttendeeForeignKeysJson : ForeignKeysJson
    {
        public string Appointment { get; init; }

        /// <summary>
        /// Participant is read through the named nullable-long converter, while Appointment keeps
        /// default string handling.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.LongParseJsonConverter_Nullable))]
        public long? Participant { get; init; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("CalendarAppointmentAttendeeForeignKeysJson");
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
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Appointment = ");
            builder.Append((object)Appointment);
            builder.Append(", Participant = ");
            builder.Append(Participant.ToString());
            return true;
        }
        public override int GetHashCode()
        {
            // Appointment and Participant are folded into the base hash in the same order Equals
            // compares them; two nulls hash and compare alike.
            return (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Appointment)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Participant)));
        }
        public virtual bool Equals(CalendarAppointmentAttendeeForeignKeysJson other)
        {
            return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Appointment, other.Appointment) && EqualityComparer<long?>.Default.Equals(Participant, other.Participant)));
        }
        /// <summary>
        /// Runs for with-expressions: after the base copy, both properties are assigned from the
        /// original.
        /// </summary>
        protected CalendarAppointmentAttendeeForeignKeysJson(CalendarAppointmentAttendeeForeignKeysJson original) : base(original)
        {
            Appointment = original.Appointment;
            Participant = original.Participant;
        }

        public CalendarAppointmentAttendeeForeignKeysJson()
        {
        }
    }


}
