// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    public partial record AddressJson
    {
        #region ToString

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("AddressJson { ");

            if (PrintMembers(sb))
            {
                sb.Append(" ");
            }

            sb.Append("}");

            return sb.ToString();
        }

        #endregion

        #region PrintMembers

        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(Id));
            builder.Append(" = ");
            builder.Append(Id);

            builder.Append(", ");
            builder.Append(nameof(IsPrimary));
            builder.Append(" = ");
            builder.Append(IsPrimary.ToString());

            builder.Append(", ");
            builder.Append(nameof(AddressType));
            builder.Append(" = ");
            builder.Append(AddressType.ToString());

            builder.Append(", ");
            builder.Append(nameof(AddressLine1));
            builder.Append(" = ");
            builder.Append(AddressLine1);

            builder.Append(", ");
            builder.Append(nameof(AddressLine2));
            builder.Append(" = ");
            builder.Append(AddressLine2);

            builder.Append(", ");
            builder.Append(nameof(AddressLine3));
            builder.Append(" = ");
            builder.Append(AddressLine3);

            builder.Append(", ");
            builder.Append(nameof(City));
            builder.Append(" = ");
            builder.Append(City);

            builder.Append(", ");
            builder.Append(nameof(State));
            builder.Append(" = ");
            builder.Append(State);

            builder.Append(", ");
            builder.Append(nameof(CountrySubdivisionId));
            builder.Append(" = ");
            builder.Append(CountrySubdivisionId);

            builder.Append(", ");
            builder.Append(nameof(ZipCode));
            builder.Append(" = ");
            builder.Append(ZipCode);

            builder.Append(", ");
            builder.Append(nameof(Country));
            builder.Append(" = ");
            builder.Append(Country);

            builder.Append(", ");
            builder.Append(nameof(CountryId));
            builder.Append(" = ");
            builder.Append(CountryId);

            builder.Append(", ");
            builder.Append(nameof(County));
            builder.Append(" = ");
            builder.Append(County);
            return true;
        }

        #endregion
    }
}
