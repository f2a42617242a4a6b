using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Id,Url`</summary>
    /// <typeparam name="TKey">Type of the Id Property`</typeparam>
    public partial record IdReferenceJson<TKey> : JsonBase<TKey>
    {
        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected IdReferenceJson(IdReferenceJson<TKey> original)
            : base(original)
        {
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            // Uses the same resource texts as IdReferenceJson with two type parameters, so both
            // generic forms print alike.
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.IdReferenceJson__Opn);

            builder.Append(Resources.IdReferenceJson__Sep);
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
            // Adds no members of its own, so the text shows only the inherited Created_At and
            // Updated_At.
            return base.PrintMembers(builder);
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // No own fields, so the hash is the base hash unchanged and stays in step with Equals.
            return (base.GetHashCode());
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(IdReferenceJson<TKey> other)
        {
            // Equality rests on the base alone; the runtime type check that records add keeps a
            // derived record from equalling this one.
            return ReferenceEquals(this, other) || base.Equals(other);
        }

        /// <summary>
        ///     <see cref="T:IdReferenceJson" /> record
        /// </summary>
        public IdReferenceJson()
        {
        }
    }
}
