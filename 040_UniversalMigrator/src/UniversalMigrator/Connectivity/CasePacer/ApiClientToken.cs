/*
 * Carries a session's cookies as an immutable name-to-value map, which FromAccessTokenAsync turns
 * back into cookies on a new HttpClient.
 */
namespace UniversalMigrator.Connectivity.CasePacer
{

    public record ApiClientToken : DisplayRecord
    {
        private readonly System.Collections.Immutable.ImmutableDictionary<System.String, System.String> _Cookies;

        /// <summary>
        /// All token cookies
        /// </summary>
        public required System.Collections.Immutable.ImmutableDictionary<System.String, System.String> Cookies
        {
            get
            {
                return this._Cookies;
            }

            init
            {
                this._Cookies = value;
            }

        }

        /// <summary>
        /// Returns the stored map itself, typed as IDictionary; because it is immutable, Add or
        /// Remove through that interface throws NotSupportedException.
        /// </summary>
        public System.Collections.Generic.IDictionary<System.String, System.String> ToDictionary()
        {
            return this.Cookies;
        }

        /// <summary>
        /// Prints the record name and its members in the usual record layout.
        /// </summary>
        public override System.String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("ApiClientToken");
            sb.Append(" { ");
            if (PrintMembers(sb))
            {
                sb.Append(' ');
            }

            sb.Append('}');
            return sb.ToString();
        }

    }

}
