/*
 * Holds a matter card reference as two strings, RecordId and TableId, with equality, hashing,
 * printing and copying written out by hand over those two fields after the DisplayRecord part.
 * Without XML attributes, XmlSerializer names the elements after the properties.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList
{
    #region Using Directives

    using Data;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Text;
    using System.Xml.Serialization;

    #endregion

    public record MatterCard : DisplayRecord
    {
        #region Record Content


        public string RecordId
        {
            get => recordId;

            init => recordId = value;
        }
        private readonly string recordId;

        /// <summary>
        /// TableId is a string here, so any element text is accepted without numeric parsing.
        /// </summary>
        public string TableId
        {
            get => tableId;

            init => tableId = value;
        }
        private readonly string tableId;

        #endregion

        #region Display Operations

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            Builder = base.GetDebuggerDisplayBuilder(Builder);

            // Both values go into the data section as named expressions, after whatever the base
            // builder added.
            Builder.Data
                .AddExpression(RecordId, nameof(RecordId))
                .Data.AddExpression(TableId, nameof(TableId));

            return Builder;
        }

        #endregion

        #region Equality Operations

        public override string ToString()
        {
            StringBuilder resultBuilder = new StringBuilder();

            resultBuilder.Append(nameof(MatterCard));
            resultBuilder.Append(" { ");

            if (PrintMembers(resultBuilder))
            {
                resultBuilder.Append(' ');
            }

            resultBuilder.Append('}');

            return resultBuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(RecordId));
            builder.Append(" = ");
            builder.Append(RecordId);
            builder.Append(", ");
            builder.Append(nameof(TableId));
            builder.Append(" = ");
            // Returning true tells ToString to add a space before the closing brace, giving
            // "MatterCard { RecordId = R1, TableId = T1 }" when the base prints nothing.
            builder.Append(TableId);

            return true;
        }

        public override int GetHashCode()
        {
            const int multiplier = -1521134295;

            unchecked
            {
                int hashCode = base.GetHashCode();

                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(recordId);
                hashCode = hashCode * multiplier + EqualityComparer<string>.Default.GetHashCode(tableId);

                return hashCode;
            }
        }

        /// <summary>
        /// Evaluated as same reference, or else base equal and both strings equal; other's fields
        /// are read only after base.Equals(other) returns true.
        /// </summary>
        public virtual bool Equals(MatterCard? other)
        {
            return ReferenceEquals(this, other) || base.Equals(other)
                && EqualityComparer<string>.Default.Equals(recordId, other.recordId)
                && EqualityComparer<string>.Default.Equals(tableId, other.tableId);
        }

        protected MatterCard(MatterCard original) : base(original)
        {
            recordId = original.recordId;
            tableId = original.tableId;
        }

        /// <summary>
        /// Needed for XmlSerializer, because the copy constructor removes the implicit
        /// parameterless one.
        /// </summary>
        public MatterCard()
        {
        }

        #endregion
    }
}
