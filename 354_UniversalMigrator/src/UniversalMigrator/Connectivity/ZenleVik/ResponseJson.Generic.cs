using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Meta,Data,Errors`</summary>
    /// <typeparam name="TData">Type of the Data Property`</typeparam>
    public partial record ResponseJson<TData> : ResponseJson
    {
        /// <summary>
        /// TData has no class constraint here, unlike DataJson, so it may be a value type and _Data
        /// is then never null.
        /// </summary>
        private readonly TData _Data;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected ResponseJson(ResponseJson<TData> original)
            : base(original)
        {
            _Data = original._Data;
        }


        /// <summary>
        ///     @`Data` Property
        /// </summary>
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
            // Keeps the Meta and Errors display from the base and adds the Data display after it.
            return base.GetDebuggerDisplayBuilder(Builder)
                .TryInherit(Data);
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.ResponseJson__Opn);

            builder.Append(Resources.ResponseJson__Sep);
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
                builder.Append(Resources.ResponseJson__Lb);
            }
            // Uses the m_3 label because m_1 and m_2 are already used for Meta and Errors by the
            // base, which prints before this.
            builder.Append(Resources.ResponseJson__m_3);
            builder.Append(Data);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // Adds Data after the base's Meta and Errors in the hash fold, so the hash still
            // depends on the Errors reference.
            return (base.GetHashCode()*-1521134295 + EqualityComparer<TData>.Default.GetHashCode(_Data));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(ResponseJson<TData>? other)
        {
            // Equal only when Meta, Errors and Data all match; because of the Errors reference
            // rule, two separately read responses are seldom equal.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<TData>.Default.Equals(_Data, other._Data);
        }

        /// <summary>
        ///     <see cref="T:ResponseJson" /> record
        /// </summary>
        public ResponseJson()
        {
        }
    }
}
