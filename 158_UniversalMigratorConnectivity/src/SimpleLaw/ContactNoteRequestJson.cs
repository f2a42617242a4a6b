/*
 * Describes a note attached to a contact as an immutable record of six Optional-wrapped values:
 * contact id and name, permissions, date, subject and description. GetNextContent appends them
 * after the base request's content, passing permissions through
 * RequestJson.EnumConverter<NotePermissions>.Convert and the date through
 * RequestJson.UtcDateTimeConverter, both with ignoreNull: true. Equality, hashing, printing and
 * the copy constructor are written out by hand and all walk the same six fields in the same order,
 * so a new field has to be added to each of them and to the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ContactNoteRequestJson : BaseRequestJson
    {
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_contactId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_contactName;
        /// <summary>
        /// Unlike the other values, the permissions are wrapped as Optional&lt;NotePermissions&gt;
        /// with no nullable marker on the type argument.
        /// </summary>
        [JsonIgnore] private readonly System.Text.Json.Optional<NotePermissions> m_notePermissions;
        /// <summary>
        /// The date's backing field is named m_noteDateUtc, while its property is Note_Date and its
        /// JSON and claim name is note_date.
        /// </summary>
        [JsonIgnore] private readonly System.Text.Json.Optional<System.DateTimeOffset?> m_noteDateUtc;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_noteSubject;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_noteDescription;
        protected override Type EqualityContract
        {
            get { return typeof(ContactNoteRequestJson); }
        }

        /// <summary>
        /// Property names keep the underscore form of the JSON names, and nameof in PrintMembers
        /// prints them that way, for example Contact_Id.
        /// </summary>
        [JsonPropertyName("contact_id")]
        public System.Text.Json.Optional<string?> Contact_Id
        {
            get { return m_contactId; }
            init { m_contactId = value; }
        }

        [JsonPropertyName("contact_name")]
        public System.Text.Json.Optional<string?> Contact_Name
        {
            get { return m_contactName; }
            init { m_contactName = value; }
        }

        [JsonPropertyName("note_permissions")]
        public System.Text.Json.Optional<NotePermissions> Note_Permissions
        {
            get { return m_notePermissions; }
            init { m_notePermissions = value; }
        }

        [JsonPropertyName("note_date")]
        public System.Text.Json.Optional<System.DateTimeOffset?> Note_Date
        {
            get { return m_noteDateUtc; }
            init { m_noteDateUtc = value; }
        }
        
        [JsonPropertyName("note_subject")]
        public System.Text.Json.Optional<string?> Note_Subject
        {
            get { return m_noteSubject; }
            init { m_noteSubject = value; }
        }

        [JsonPropertyName("note_description")]
        public System.Text.Json.Optional<string?> Note_Description
        {
            get { return m_noteDescription; }
            init { m_noteDescription = value; }
        }

        /// <summary>
        /// Builds the content in order: base properties first (or a new ExpandoObject if the base
        /// returns null), then the six note values. Only permissions and date supply a converter
        /// and ignoreNull: true; the four text values use AddProperty's defaults. Each claim string
        /// equals the JsonPropertyName of its property.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent()
        {
            return ((System.Dynamic.ExpandoObject?)base.GetNextContent() ?? new ExpandoObject())
                .AddProperty(value: Contact_Id, claim: "contact_id")
                .AddProperty(value: Contact_Name, claim: "contact_name")
                .AddProperty(value: Note_Permissions, claim: "note_permissions", converter: RequestJson.EnumConverter<NotePermissions>.Convert, ignoreNull: true)
                .AddProperty(value: Note_Date, claim: "note_date", converter: RequestJson.UtcDateTimeConverter, ignoreNull: true)
                .AddProperty(value: Note_Subject, claim: "note_subject")
                .AddProperty(value: Note_Description, claim: "note_description");
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("ContactNoteRequestJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends any base members, then ", " and each of the six values as "Name = text", using
        /// the Append(object) overload, which writes the value's ToString() text, or nothing for
        /// null; returning true makes ToString add the trailing space before "}".
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(Contact_Id));
            builder.Append(" = ");
            builder.Append((object?)Contact_Id);
            builder.Append(", ");
            builder.Append(nameof(Contact_Name));
            builder.Append(" = ");
            builder.Append((object?)Contact_Name);
            builder.Append(", ");
            builder.Append(nameof(Note_Permissions));
            builder.Append(" = ");
            builder.Append((object?)Note_Permissions);
            builder.Append(", ");
            builder.Append(nameof(Note_Date));
            builder.Append(" = ");
            builder.Append((object?)Note_Date);
            builder.Append(", ");
            builder.Append(nameof(Note_Subject));
            builder.Append(" = ");
            builder.Append((object?)Note_Subject);
            builder.Append(", ");
            builder.Append(nameof(Note_Description));
            builder.Append(" = ");
            builder.Append((object?)Note_Description);
            return true;
        }

        /// <summary>
        /// Folds the base hash and six field hashes, multiplying the total by -1521134295 before
        /// each addition; for example a base hash of 1 and a contact id hash of 0 give -1521134295
        /// after the first step, and later steps wrap in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_contactId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_contactName);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<NotePermissions>>.Default.GetHashCode(m_notePermissions);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.GetHashCode(m_noteDateUtc);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_noteSubject);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_noteDescription);
            return hashCode;
        }

        /// <summary>
        /// Reference equality short-circuits; otherwise base.Equals must return true before other's
        /// six fields are read, and each field is then compared with its default comparer, matching
        /// the fields GetHashCode hashes.
        /// </summary>
        public virtual bool Equals(ContactNoteRequestJson? other)
        {
            return (object)this == other || base.Equals(other)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_contactId, other.m_contactId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_contactName, other.m_contactName)
                && EqualityComparer<System.Text.Json.Optional<NotePermissions>>.Default.Equals(m_notePermissions, other.m_notePermissions)
                && EqualityComparer<System.Text.Json.Optional<System.DateTimeOffset?>>.Default.Equals(m_noteDateUtc, other.m_noteDateUtc)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_noteSubject, other.m_noteSubject)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_noteDescription, other.m_noteDescription);
        }

        /// <summary>
        /// Runs for with-expressions: the base copies its state, then all six values are copied
        /// here, and only the init accessors named in the expression replace values afterwards.
        /// </summary>
        protected ContactNoteRequestJson(ContactNoteRequestJson original)
            : base(original)
        {
            m_contactId = original.m_contactId;
            m_contactName = original.m_contactName;
            m_notePermissions = original.m_notePermissions;
            m_noteDateUtc = original.m_noteDateUtc;
            m_noteSubject = original.m_noteSubject;
            m_noteDescription = original.m_noteDescription;
        }

        /// <summary>
        /// After the base's parameterless constructor, each field gets an Optional built by its
        /// parameterless constructor, including the NotePermissions one; init values from an object
        /// initializer replace them afterwards.
        /// </summary>
        public ContactNoteRequestJson()
        {
            m_contactId = new System.Text.Json.Optional<string?>();
            m_contactName = new System.Text.Json.Optional<string?>();
            m_notePermissions = new System.Text.Json.Optional<NotePermissions>();
            m_noteDateUtc = new System.Text.Json.Optional<System.DateTimeOffset?>();
            m_noteSubject = new System.Text.Json.Optional<string?>();
            m_noteDescription = new System.Text.Json.Optional<string?>();
        }
    }
}
