using System;
using System.Text;

namespace UniversalMigrator.Connectivity.DynamicsBase
{

    /// <summary>
    /// JSON record representing a single Dynamics API data item response from http://servername/api/data/v8.2/
    /// </summary>
    /// <seealso cref="DataResponseJson{TJson}" />
    public record DataItemResponseJson<TJson> : DataResponseJson<TJson>
    {
        /// <summary>
        /// EqualityContract returns this exact type, so an instance never equals a base
        /// DataResponseJson or a sibling record with the same inherited values.
        /// </summary>
        protected override Type EqualityContract => typeof(DataItemResponseJson<TJson>);

        public override string ToString ( )
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(@"DataItemResponseJson<TJson>");

            stringBuilder.Append(@" {");

            // The separating space is written only when PrintMembers reports it wrote something,
            // giving "Name { members }" or "Name {}".
            if (PrintMembers(stringBuilder))
                stringBuilder.Append(@" ");

            stringBuilder.Append('}');

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Adds no members of its own, so the printed text is whatever the base record prints.
        /// </summary>
        protected override bool PrintMembers ( StringBuilder builder ) => base.PrintMembers(builder);

        public override int GetHashCode ( ) => base.GetHashCode();

        /// <summary>
        /// Compares equality of this instance with another object
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified is equals; <c>false</c> otherwise.</returns>
        public virtual bool Equals ( DataItemResponseJson<TJson>? other ) => this is null ? other is null : ReferenceEquals(this, other) || base.Equals(other);

        /// <summary>
        /// Copy constructor used by the record's with-expression; all state lives in the base, so
        /// only the base copy runs.
        /// </summary>
        protected DataItemResponseJson ( DataItemResponseJson<TJson> original ) : base(original) { }

        public DataItemResponseJson ( ) { }
    }
}
