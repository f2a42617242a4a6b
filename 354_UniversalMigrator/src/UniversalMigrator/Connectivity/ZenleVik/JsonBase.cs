/*
 * Adds creation and update timestamps to JsonRecord<T> and marks the record as IJsonBase. Both
 * timestamps are DateTimeOffset values, so an instance built without them holds
 * default(DateTimeOffset) in each. They take part in the text form, equality and hashing, but the
 * debugger display passes through the base builder unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Created_At,Updated_At`</summary>
    /// <typeparam name="T">Concrete implementation type</typeparam>
    public partial record JsonBase<T> : JsonRecord<T>, IJsonBase
    {
        private readonly DateTimeOffset _Created_At;
        private readonly DateTimeOffset _Updated_At;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected JsonBase(JsonBase<T> original)
            : base(original)
        {
            // Copies both timestamps, so a with expression that changes one keeps the other.
            _Created_At = original._Created_At;
            _Updated_At = original._Updated_At;
        }


        /// <summary>@`Created_At` Property</summary>
        public DateTimeOffset Created_At
        {
            get => _Created_At;
            init => _Created_At = value;
        }

        /// <summary>@`Updated_At` Property</summary>
        public DateTimeOffset Updated_At
        {
            get => _Updated_At;
            init => _Updated_At = value;
        }

        /// <summary>
        ///     Adding inherited JsonBase contents for the debugger display builder
        /// </summary>
        /// <returns>Augmented <paramref name="Builder" /></returns>
        public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
        {
            // Returns the base builder as is; neither timestamp is added to the debugger display.
            return base.GetDebuggerDisplayBuilder(Builder);
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.JsonBase__Opn);

            builder.Append(Resources.JsonBase__Sep);
            // PrintMembers here always returns true, so the trailing space is always appended.
            if(PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        ///     <see cref="M:Record.PrintMembers" />
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if(base.PrintMembers(builder))
            {
                // Written only when the base printed members, so it separates the inherited output
                // from the two timestamps.
                builder.Append(Resources.JsonBase__Lb);
            }
            builder.Append(Resources.JsonBase__m_1);
            // Each DateTimeOffset is appended through its ToString, so the text depends on the
            // current culture.
            builder.Append(Created_At);
            builder.Append(Resources.JsonBase__m_2);
            builder.Append(Updated_At);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // DateTimeOffset equality and hashing go by the UTC instant, so two timestamps for the
            // same moment at different offsets count as equal here.
            return ((base.GetHashCode()*-1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(_Created_At))*-1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(_Updated_At));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(JsonBase<T>? other)
        {
            // Identical references return true at once; otherwise both timestamps are compared
            // only after base.Equals(other) returns true.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<DateTimeOffset>.Default.Equals(_Created_At, other._Created_At) && EqualityComparer<DateTimeOffset>.Default.Equals(_Updated_At, other._Updated_At);
        }

        /// <summary>
        ///     <see cref="T:JsonBase" /> record
        /// </summary>
        public JsonBase()
        {
        }
    }
}
