using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `@`Data` Property`</summary>
    /// <typeparam name="TData">Type of the Data Property`</typeparam>
    public partial record DataJson<TData> : DisplayRecord
        where TData : class
    {
        /// <summary>
        /// Held in a private field so the copy constructor and the equality members read the stored
        /// value directly, not through the property.
        /// </summary>
        private readonly TData _Data;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected DataJson(DataJson<TData> original)
            : base(original)
        {
            // Copies the reference only, so a `with` copy and its original share the same Data
            // instance.
            _Data = original._Data;
        }


        /// <summary>@`Data` Property</summary>
        public TData Data
        {
            get => _Data;
            init => _Data = value;
        }

        /// <summary>
        ///     Adding inherited Data contents for the debugger display builder
        /// </summary>
        /// <returns>Augmented <paramref name="Builder" /></returns>
        public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
        {
            // TryInherit receives Data as it is, which can be null when no payload was set.
            return base.GetDebuggerDisplayBuilder(Builder)
                .TryInherit(Data);
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.DataJson__Opn);

            builder.Append(Resources.DataJson__Sep);
            // The space goes in only when PrintMembers reports that it wrote members, so the text
            // closes as "... }".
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
                // The separator goes in only when the base wrote something, so the text never
                // opens with a separator.
                builder.Append(Resources.DataJson__Lb);
            }
            builder.Append(Resources.DataJson__m_1);
            builder.Append(Data);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // Each level folds its own fields into the base hash with the factor -1521134295, so
            // derived records keep the hashes of their bases.
            return (base.GetHashCode()*-1521134295 + EqualityComparer<TData>.Default.GetHashCode(_Data));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(DataJson<TData>? other)
        {
            // A null other is handled by the base Equals returning false, which short-circuits
            // before other._Data is read.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<TData>.Default.Equals(_Data, other._Data);
        }

        /// <summary>
        ///     <see cref="T:DataJson" /> record
        /// </summary>
        public DataJson()
        {
        }
    }
}
