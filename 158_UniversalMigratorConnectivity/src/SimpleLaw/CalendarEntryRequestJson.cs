/*
 * Describes a calendar entry request as an immutable record of eleven Optional-wrapped values,
 * each kept in a readonly field and exposed through an init-only property that carries its JSON
 * name. GetNextContent takes whatever content the base request builds and appends one named
 * property per value, passing the two time values through RequestJson.UtcDateTimeConverter. The
 * rest of the record members are written out by hand: equality, hashing, printing and the copy
 * constructor each walk the same eleven fields in the same order. A field added here has to be
 * added to every one of those members and to the parameterless constructor, or equality, printing
 * and the built content fall out of step.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record CalendarEntryRequestJson : BaseRequestJson
    {
        /// <summary>
        /// JsonIgnore keeps these private backing fields out of System.Text.Json handling, so the
        /// JSON names live only on the properties below; being readonly, they can be assigned only
        /// by the constructors and the init accessors.
        /// </summary>
        [JsonIgnore] private readonly System.Text.Json.Optional<System.DateTimeOffset?> m_fromTimeUtc;
        [JsonIgnore] private readonly System.Text.Json.Optional<System.DateTimeOffset?> m_tillTimeUtc;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_eventTypeId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_forEntityId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_withEntityId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_parentType;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_parentId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_type;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_subject;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_description;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_location;
        /// <summary>
        /// Gives this record's own type as its equality contract, the type identity that record
        /// equality compares, so an instance is not treated as equal to a derived record that
        /// happens to hold the same field values.
        /// </summary>
        protected override Type EqualityContract
        {
            get { return typeof(CalendarEntryRequestJson); }
        }

        /// <summary>
        /// Each JsonPropertyName string matches the claim name passed for the same value in
        /// GetNextContent; the two name the data independently, so a rename must touch both places.
        /// </summary>
        [JsonPropertyName("from_time_utc")]
        public System.Text.Json.Optional<System.DateTimeOffset?> FromTimeUtc
        {
            get { return m_fromTimeUtc; }
            // An init accessor may assign the readonly field, so object initializers and
            // with-expressions can set the value, while nothing can change it after construction.
            init { m_fromTimeUtc = value; }
        }

        [JsonPropertyName("till_time_utc")]
        public System.Text.Json.Optional<System.DateTimeOffset?> TillTimeUtc
        {
            get { return m_tillTimeUtc; }
            init { m_tillTimeUtc = value; }
        }

        [JsonPropertyName("event_type_id")]
        public System.Text.Json.Optional<string?> EventTypeId
        {
            get { return m_eventTypeId; }
            init { m_eventTypeId = value; }
        }
        
        [JsonPropertyName("for_entity_id")]
        public System.Text.Json.Optional<string?> ForEntityId
        {
            get { return m_forEntityId; }
            init { m_forEntityId = value; }
        }
        
        [JsonPropertyName("with_entity_id")]
        public System.Text.Json.Optional<string?> WithEntityId
        {
            get { return m_withEntityId; }
            init { m_withEntityId = value; }
        }
        
        [JsonPropertyName("parent_type")]
        public System.Text.Json.Optional<string?> ParentType
        {
            get { return m_parentType; }
            init { m_parentType = value; }
        }
        
        [JsonPropertyName("parent_id")]
        public System.Text.Json.Optional<string?> ParentId
        {
            get { return m_parentId; }
            init { m_parentId = value; }
        }
        
        /// <summary>
        /// Inside this record the bare name Type still means System.Type wherever a type is
        /// expected, as in EqualityContract; only in expressions such as nameof(Type) or value:
        /// Type does it mean this property.
        /// </summary>
        [JsonPropertyName("type")]
        public System.Text.Json.Optional<string?> Type
        {
            get { return m_type; }
            init { m_type = value; }
        }
        
        [JsonPropertyName("subject")]
        public System.Text.Json.Optional<string?> Subject
        {
            get { return m_subject; }
            init { m_subject = value; }
        }
        
        [JsonPropertyName("description")]
        public System.Text.Json.Optional<string?> Description
        {
            get { return m_description; }
            init { m_description = value; }
        }
        
        [JsonPropertyName("location")]
        public System.Text.Json.Optional<string?> Location
        {
            get { return m_location; }
            init { m_location = value; }
        }

        /// <summary>
        /// Builds the outgoing content in a fixed order: the base request's properties first, then
        /// the eleven values here, each added by a chained AddProperty call that hands back the
        /// same ExpandoObject for the next call. Only the two time values pass a converter and
        /// ignoreNull: true; the string values use AddProperty's defaults.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent()
        {
            // If the base returns null, a fresh ExpandoObject starts the chain, so the calls below
            // always have an object to add to.
            return ((System.Dynamic.ExpandoObject?)base.GetNextContent() ?? new ExpandoObject())
                .AddProperty(value: FromTimeUtc, claim: "from_time_utc", converter: RequestJson.UtcDateTimeConverter, ignoreNull: true)
                .AddProperty(value: TillTimeUtc, claim: "till_time_utc", converter: RequestJson.UtcDateTimeConverter, ignoreNull: true)
                .AddProperty(value: EventTypeId, claim: "event_type_id")
                .AddProperty(value: ForEntityId, claim: "for_entity_id")
                .AddProperty(value: WithEntityId, claim: "with_entity_id")
                .AddProperty(value: ParentType, claim: "parent_type")
                .AddProperty(value: ParentId, claim: "parent_id")
                .AddProperty(value: Type, claim: "type")
                .AddProperty(value: Subject, claim: "subject")
                .AddProperty(value: Description, claim: "description")
                .AddProperty(value: Location, claim: "location");
        }

        /// <summary>
        /// Produces text shaped like "CalendarEntryRequestJson { &lt;base members&gt;,
        /// From.FromTimeUtc = ..., ... }"; because PrintMembers here always returns true, the space
        /// before the closing brace is always written.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("CalendarEntryRequestJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members first and adds the ", " separator only when the base reports it
        /// wrote something, so the output never starts with a stray comma. Each (object?) cast
        /// selects StringBuilder.Append(object), which appends the value's ToString() text, or
        /// nothing for null.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            // The two time values are labelled with prefixes, so they print as From.FromTimeUtc
            // and Till.TillTimeUtc, while every other value prints under its plain property name.
            builder.Append("From."+nameof(FromTimeUtc));
            builder.Append(" = ");
            builder.Append((object?)FromTimeUtc);
            builder.Append(", ");
            builder.Append("Till." + nameof(TillTimeUtc));
            builder.Append(" = ");
            builder.Append((object?)TillTimeUtc);
            builder.Append(", ");
            builder.Append(nameof(EventTypeId));
            builder.Append(" = ");
            builder.Append((object?)EventTypeId);
            builder.Append(", ");
            builder.Append(nameof(ForEntityId));
            builder.Append(" = ");
            builder.Append((object?)ForEntityId);
            builder.Append(", ");
            builder.Append(nameof(WithEntityId));
            builder.Append(" = ");
            builder.Append((object?)WithEntityId);
            builder.Append(", ");
            builder.Append(nameof(ParentType));
            builder.Append(" = ");
            builder.Append((object?)ParentType);
            builder.Append(", ");
            builder.Append(nameof(ParentId));
            builder.Append(" = ");
            builder.Append((object?)ParentId);
            builder.Append(", ");
            builder.Append(nameof(Type));
            builder.Append(" = ");
            builder.Append((object?)Type);
            builder.Append(", ");
            builder.Append(nameof(Subject));
            builder.Append(" = ");
            builder.Append((object?)Subject);
            builder.Append(", ");
            builder.Append(nameof(Description));
            builder.Append(" = ");
            builder.Append((object?)Description);
            builder.Append(", ");
            builder.Append(nameof(Location));
            builder.Append(" = ");
            builder.Append((object?)Location);
            // Returns true because members were written, which tells ToString, and any derived
            // record's PrintMembers, to add its own separator.
            return true;
        }

        /// <summary>
        /// Folds the base hash and each field's hash into one value by multiplying the running
        /// total by -1521134295 and adding the next hash. Arithmetic wraps on overflow in the
        /// default unchecked context, and the result depends on field order, so two records holding
        /// the same values in different fields hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // Worked step: with a base hash of 2 and a field hash of 5, 2 * -1521134295 + 5 =
            // -3042268585, which wraps in 32-bit arithmetic to 1252698711.
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.GetHashCode(m_fromTimeUtc);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.GetHashCode(m_tillTimeUtc);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_eventTypeId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_forEntityId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_withEntityId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_parentType);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_parentId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_type);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_subject);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_description);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_location);
            return hashCode;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the same reference returns true at once;
        /// otherwise base.Equals(other) must pass before any field of other is read, so the base
        /// comparison has to reject null. The eleven fields are then compared with their default
        /// equality comparers, the same fields GetHashCode uses, so equal records also hash alike.
        /// </summary>
        public virtual bool Equals(CalendarEntryRequestJson? other)
        {
            return (object)this == other || base.Equals(other)
                && EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.Equals(m_fromTimeUtc, other.m_fromTimeUtc)
                && EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.Equals(m_tillTimeUtc, other.m_tillTimeUtc)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_eventTypeId, other.m_eventTypeId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_forEntityId, other.m_forEntityId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_withEntityId, other.m_withEntityId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_parentType, other.m_parentType)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_parentId, other.m_parentId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_type, other.m_type)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_subject, other.m_subject)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_description, other.m_description)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_location, other.m_location);
        }

        /// <summary>
        /// A with-expression on this record calls this copy constructor, which copies every field
        /// value from the original after the base copies its own; the init accessors named in the
        /// with-expression then overwrite only those values.
        /// </summary>
        protected CalendarEntryRequestJson(CalendarEntryRequestJson original)
            : base(original)
        {
            m_fromTimeUtc = original.m_fromTimeUtc;
            m_tillTimeUtc = original.m_tillTimeUtc;
            m_eventTypeId = original.m_eventTypeId;
            m_forEntityId = original.m_forEntityId;
            m_withEntityId = original.m_withEntityId;
            m_parentType = original.m_parentType;
            m_parentId = original.m_parentId;
            m_type = original.m_type;
            m_subject = original.m_subject;
            m_description = original.m_description;
            m_location = original.m_location;
        }

        /// <summary>
        /// The base's parameterless constructor runs first; then every field gets an Optional built
        /// by its parameterless constructor, and any object initializer's init accessors replace
        /// those values afterwards.
        /// </summary>
        public CalendarEntryRequestJson()
        {
            m_fromTimeUtc = new System.Text.Json.Optional<System.DateTimeOffset?>();
            m_tillTimeUtc = new System.Text.Json.Optional<System.DateTimeOffset?>();
            m_eventTypeId = new System.Text.Json.Optional<string?>();
            m_forEntityId = new System.Text.Json.Optional<string?>();
            m_withEntityId = new System.Text.Json.Optional<string?>();
            m_parentType = new System.Text.Json.Optional<string?>();
            m_parentId = new System.Text.Json.Optional<string?>();
            m_type = new System.Text.Json.Optional<string?>();
            m_subject = new System.Text.Json.Optional<string?>();
            m_description = new System.Text.Json.Optional<string?>();
            m_location = new System.Text.Json.Optional<string?>();
        }
    }
}
