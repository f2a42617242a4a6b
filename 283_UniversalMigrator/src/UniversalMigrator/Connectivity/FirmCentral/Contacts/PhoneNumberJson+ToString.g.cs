// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    public partial record PhoneNumberJson
    {
        #region ToString

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("PhoneNumberJson { ");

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
            builder.Append(nameof(PhoneType));
            builder.Append(" = ");
            builder.Append(PhoneType.ToString());

            builder.Append(", ");
            builder.Append(nameof(PhoneNumber));
            builder.Append(" = ");
            builder.Append(PhoneNumber);

            builder.Append(", ");
            builder.Append(nameof(IsPrimary));
            builder.Append(" = ");
            builder.Append(IsPrimary.ToString());
            return true;
        }

        #endregion
    }
}
