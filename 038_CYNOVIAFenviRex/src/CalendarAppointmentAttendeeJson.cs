/*
 * Carries one calendar appointment attendee as an immutable record keyed by long, with its foreign
 * keys typed as CalendarAppointmentAttendeeForeignKeysJson through the JsonBase generic arguments.
 * It is the JSON type the attendee Endpoint is declared with. Five boolean flags are bound through
 * BoolJsonConverter_TF, while the strings, the guest count and ResponseStatus use default
 * serialization. ToString, PrintMembers, GetHashCode, Equals and the copy constructor each cover
 * the same fourteen declared properties after delegating to the base record, so any new property
 * has to be added to all of them.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record CalendarAppointmentAttendeeJson : JsonBase<long, CalendarAppointmentAttendeeForeignKeysJson>
    {
        public string Title { get; init; }
        public string Description { get; init; }
        /// <summary>
        /// SyncStatus is a free-form string here, unlike ResponseStatus, which has its own type.
        /// </summary>
        public string SyncStatus { get; init; }

        /// <summary>
        /// The same converter attribute is repeated on each of the five flags, and a new flag that
        /// should share their JSON form needs it too.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsOptional { get; init; }

        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsResource { get; init; }

        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsRoom { get; init; }

        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsOrganizer { get; init; }

        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsSelf { get; init; }
        public string EmailAddress { get; init; }
        public string DisplayName { get; init; }
        /// <summary>
        /// A plain long rather than a nullable one, so an absent value leaves it at 0.
        /// </summary>
        public long AdditionGuestCount { get; init; }
        public string Notes { get; init; }
        public string PluginIdentifier { get; init; }
        public CalendarAppointmentAttendeeJsonResponseStatus ResponseStatus { get; init; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("CalendarAppointmentAttendeeJson");
            builder.Append(" { ");
            // Because PrintMembers returns true, the text always ends with a space and then the
            // closing brace.
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends each property as "Name = value" separated by commas, adding a leading comma only
        /// when the base printed something. Null strings append nothing, so Title null with IsRoom
        /// true yields "Title = , ... IsRoom = True, ...".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Title = ");
            builder.Append((object)Title);
            builder.Append(", Description = ");
            builder.Append((object)Description);
            builder.Append(", SyncStatus = ");
            builder.Append((object)SyncStatus);
            builder.Append(", IsOptional = ");
            builder.Append(IsOptional.ToString());
            builder.Append(", IsResource = ");
            builder.Append(IsResource.ToString());
            builder.Append(", IsRoom = ");
            builder.Append(IsRoom.ToString());
            builder.Append(", IsOrganizer = ");
            builder.Append(IsOrganizer.ToString());
            builder.Append(", IsSelf = ");
            builder.Append(IsSelf.ToString());
            builder.Append(", EmailAddress = ");
            builder.Append((object)EmailAddress);
            builder.Append(", DisplayName = ");
            builder.Append((object)DisplayName);
            builder.Append(", AdditionGuestCount = ");
            builder.Append(AdditionGuestCount.ToString());
            builder.Append(", Notes = ");
            builder.Append((object)Notes);
            builder.Append(", PluginIdentifier = ");
            builder.Append((object)PluginIdentifier);
            builder.Append(", ResponseStatus = ");
            builder.Append(ResponseStatus.ToString());
            return true;
        }
        /// <summary>
        /// Combines fourteen property hashes onto the base hash, multiplying the running value by
        /// -1521134295 before each addition, so field order affects the result.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SyncStatus)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsOptional)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsResource)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsRoom)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsOrganizer)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsSelf)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(EmailAddress)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DisplayName)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(AdditionGuestCount)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Notes)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PluginIdentifier)) * -1521134295 + EqualityComparer<CalendarAppointmentAttendeeJsonResponseStatus>.Default.GetHashCode(ResponseStatus)));
        }
        /// <summary>
        /// Reference identity short-circuits; otherwise the base members and then all fourteen
        /// properties must match, with strings compared ordinally, in the same order the hash uses.
        /// </summary>
        public virtual bool Equals(CalendarAppointmentAttendeeJson other)
        {
            return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Title, other.Title) && EqualityComparer<string>.Default.Equals(Description, other.Description) && EqualityComparer<string>.Default.Equals(SyncStatus, other.SyncStatus) && EqualityComparer<bool>.Default.Equals(IsOptional, other.IsOptional) && EqualityComparer<bool>.Default.Equals(IsResource, other.IsResource) && EqualityComparer<bool>.Default.Equals(IsRoom, other.IsRoom) && EqualityComparer<bool>.Default.Equals(IsOrganizer, other.IsOrganizer) && EqualityComparer<bool>.Default.Equals(IsSelf, other.IsSelf) && EqualityComparer<string>.Default.Equals(EmailAddress, other.EmailAddress) && EqualityComparer<string>.Default.Equals(DisplayName, other.DisplayName) && EqualityComparer<long>.Default.Equals(AdditionGuestCount, other.AdditionGuestCount) && EqualityComparer<string>.Default.Equals(Notes, other.Notes) && EqualityComparer<string>.Default.Equals(PluginIdentifier, other.PluginIdentifier) && EqualityComparer<CalendarAppointmentAttendeeJsonResponseStatus>.Default.Equals(ResponseStatus, other.ResponseStatus)));
        }
        /// <summary>
        /// Copy constructor behind with-expressions: the base copy runs first, then every property
        /// is assigned from the original.
        /// </summary>
        protected CalendarAppointmentAttendeeJson(CalendarAppointmentAttendeeJson original) : base(original)
        {
            Title = original.Title;
            Description = original.Description;
            SyncStatus = original.SyncStatus;
            IsOptional = original.IsOptional;
            IsResource = original.IsResource;
            IsRoom = original.IsRoom;
            IsOrganizer = original.IsOrganizer;
            IsSelf = original.IsSelf;
            EmailAddress = original.EmailAddress;
            DisplayName = original.DisplayName;
            AdditionGuestCount = original.AdditionGuestCount;
            Notes = original.Notes;
            PluginIdentifier = original.PluginIdentifier;
            ResponseStatus = original.ResponseStatus;
        }

        /// <summary>
        /// Leaves every property at its default (null strings, false flags, a guest count of 0)
        /// until an initializer or deserialization sets it.
        /// </summary>
        public CalendarAppointmentAttendeeJson()
        {
        }
    }


}
