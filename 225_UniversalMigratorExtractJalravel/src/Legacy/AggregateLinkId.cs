/*
 * Keeps one link value as its raw text together with two ids read from it, so that a record such
 * as ContactContext can hold both. Parse is the only way to build one shown here. It splits the
 * input with SplitColon and reads the first and second sections as longs, storing them next to the
 * untouched input. ToString, PrintMembers, GetHashCode and Equals are written by hand and all
 * cover the same three members, so any new member has to be added to each of them.
 */
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record AggregateLinkId : DisplayRecord, IEquatable<AggregateLinkId>
    {
        public required string  Raw            { get;init; }
        public required long?   Value1Id       { get;init; }
        public required long?   Value2Id        { get;init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Raw);
        }

        /// <summary>
        /// Value1Id is read from the sections starting at the first one and Value2Id from those
        /// starting at the second; each passes through ZeroOrLessIsNull before it is stored. Raw
        /// keeps Input exactly as given. No path in this body returns null.
        /// </summary>
        public static AggregateLinkId? Parse(string Input)
        {
            var _sections       = Input.SplitColon(StringSplitOptions.RemoveEmptyEntries).ToList();
            var _value1         = _sections.Skip(0).Coalesce().Parse().AsLong().TryGetValue();
            var _value2         = _sections.Skip(1).Coalesce().Parse().AsLong().TryGetValue();
            var _result         = new AggregateLinkId { Raw = Input, Value1Id = _value1.ZeroOrLessIsNull(), Value2Id = _value2.ZeroOrLessIsNull() };
            return _result;
        }

        #region System.Object
        public override string ToString()
        {
            StringBuilder _builder = new StringBuilder();

            _builder.Append("AggregateLinkId");
            _builder.Append(" { ");
            if (PrintMembers(_builder))
                _builder.Append(' ');
            _builder.Append('}');

            return _builder.ToString();
        }

        /// <summary>
        /// Always returns true, so ToString puts a space before the closing brace. A null id prints
        /// as nothing, because Nullable&lt;long&gt;.ToString() gives an empty string: a null
        /// Value2Id ends the output with "Value2Id = ".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append("Raw");
            builder.Append(" = ");
            builder.Append(this.Raw);
            builder.Append(", ");

            builder.Append("Value1Id");
            builder.Append(" = ");
            builder.Append(this.Value1Id.ToString());
            builder.Append(", ");

            builder.Append("Value2Id");
            builder.Append(" = ");
            builder.Append(this.Value2Id.ToString());

            return true;
        }

        public override int GetHashCode()
        {
            const int _factor = -1521134295;
            int _hash = base.GetHashCode();
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.Raw);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.Value1Id);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.Value2Id);

            return _hash;
        }

        /// <summary>
        /// Raw takes part in the comparison, so two values with the same ids but different input
        /// text are not equal. The other record's members are read only after base.Equals returns
        /// true.
        /// </summary>
        public virtual bool Equals(AggregateLinkId? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                 && EqualityComparer<string>.Default.Equals(this.Raw, other.Raw)
                 && EqualityComparer<long?>.Default.Equals(this.Value1Id, other.Value1Id)
                 && EqualityComparer<long?>.Default.Equals(this.Value2Id, other.Value2Id));
        }
        #endregion
    }
}
