/*
 * Defines the abstract base for note foreign keys: action, document and participant ids as
 * nullable longs, none with a converter. Only derived records can be created, through the
 * protected constructors. Its printing, hashing, equality and copy members call ForeignKeysJson
 * first and then handle the three ids in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public abstract record NoteForeignKeysJson : ForeignKeysJson
    {
        public long? Action { get; init; }
        public long? Document { get; init; }
        public long? Participant { get; init; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("NoteForeignKeysJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Null ids print as empty because a null long? gives an empty string from ToString, e.g.
        /// "Action = , Document = 5".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Action = ");
            builder.Append(Action.ToString());
            builder.Append(", Document = ");
            builder.Append(Document.ToString());
            builder.Append(", Participant = ");
            builder.Append(Participant.ToString());
            return true;
        }
        public override int GetHashCode()
        {
            return (((base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Action)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Document)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Participant));
        }
        /// <summary>
        /// Null equals null for each id, but null and 0 differ, so an unset id and a zero id make
        /// records unequal.
        /// </summary>
        public virtual bool Equals(NoteForeignKeysJson other)
        {
            return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<long?>.Default.Equals(Action, other.Action) && EqualityComparer<long?>.Default.Equals(Document, other.Document) && EqualityComparer<long?>.Default.Equals(Participant, other.Participant)));
        }
        /// <summary>
        /// Copy constructor reached through with-expressions on derived records.
        /// </summary>
        protected NoteForeignKeysJson(NoteForeignKeysJson original) : base(original)
        {
            Action = original.Action;
            Document = original.Document;
            Participant = original.Participant;
        }

        protected NoteForeignKeysJson()
        {
        }
    }


}
