using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Id,Url`</summary>
    /// <typeparam name="TKey">Type of the Id Property`</typeparam>
    /// <typeparam name="TJson">Type for the JSON data</typeparam>
    public partial record IdReferenceJson<TKey, TJson> : IdReferenceJson<TKey>
    {
        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected IdReferenceJson(IdReferenceJson<TKey, TJson> original)
            : base(original)
        {
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Shares its opening text with IdReferenceJson<TKey>, so the printed form does not
            // show TJson.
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
            // TJson adds no stored fields, so printing, hashing and equality all defer to
            // IdReferenceJson<TKey>.
            return base.PrintMembers(builder);
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(IdReferenceJson<TKey, TJson> other)
        {
            // TJson only tags the type; two instances with equal base values are equal.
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
