// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent
{
    public partial record ResponseJson
    {
        #region ToString

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("ResponseJson { ");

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

            builder.Append(nameof(ContainerId));
            builder.Append(" = ");
            builder.Append(ContainerId);

            builder.Append(", ");
            builder.Append(nameof(ContainerType));
            builder.Append(" = ");
            builder.Append(ContainerType.ToString());

            builder.Append(", ");
            builder.Append(nameof(TotalCount));
            builder.Append(" = ");
            builder.Append(TotalCount.ToString());

            builder.Append(", ");
            builder.Append(nameof(Permissions));
            builder.Append(" = ");
            builder.Append(Permissions);

            builder.Append(", ");
            builder.Append(nameof(Contents));
            builder.Append(" = ");
            builder.Append(Contents);

            builder.Append(", ");
            builder.Append(nameof(FormerUsersList));
            builder.Append(" = ");
            builder.Append(FormerUsersList);

            builder.Append(", ");
            builder.Append(nameof(ContentIsShareable));
            builder.Append(" = ");
            builder.Append(ContentIsShareable.ToString());

            builder.Append(", ");
            builder.Append(nameof(ContactId));
            builder.Append(" = ");
            builder.Append(ContactId);
            return true;
        }

        #endregion
    }
}
