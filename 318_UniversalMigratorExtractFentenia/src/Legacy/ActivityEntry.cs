/*
 * Describes one legacy activity row as an abstract record on top of LegacyRecord<Int64>, adding
 * matter, user, invoice and billing-code links, a date, a total, a description, reversal fields
 * and audit stamps. Every property is required and init-only, so derived records must set all of
 * them in their object initializers. The debugger display extends the base one with the
 * description. ToString and PrintMembers replace the compiler-generated record printing, so the
 * base members come first and this type's twelve members follow in a fixed order.
 */
using System;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal abstract record ActivityEntry : LegacyRecord<Int64>
    {
        public required Int64? MatterId { get; init; }
        public required Int64? UserId { get; init; }
        public required Int64? InvoiceId { get; init; }
        public required Int64? BillingCodeId { get; init; }
        public required DateTime Date { get; init; }
        public required Decimal Total { get; init; }
        public required String Description { get; init; }
        public required Int64 ReversingStatusId { get; init; }
        public required Int64? ReversingTargetEntityId { get; init; }

        public required Int64? Created_By { get; init; }
        public required DateTime? Created_At_Utc { get; init; }
        public required DateTime? Updated_At_Utc { get; init; }



        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
            ;

        public override String ToString()
        {
            var Builder = new StringBuilder();
            Builder.Append(nameof(ActivityEntry)); // start
            Builder.Append(" = ");

            // PrintMembers here always returns true, so a space always comes before the closing
            // brace.
            if (PrintMembers(Builder))
                Builder.Append(' ');

            Builder.Append('}');

            return Builder.ToString();
        }

        /// <summary>
        /// Appends the base members, then a comma separator only when the base reported printing
        /// something, then all twelve members of this type. A null nullable value prints as
        /// nothing, so a row with no matter and user 7 gives "MatterId = , UserId = 7". Date and
        /// Total are formatted with the current culture.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append(nameof(MatterId));
            builder.Append(" = ");
            builder.Append(MatterId);

            builder.Append(", ");
            builder.Append(nameof(UserId));
            builder.Append(" = ");
            builder.Append(UserId);

            builder.Append(", ");
            builder.Append(nameof(InvoiceId));
            builder.Append(" = ");
            builder.Append(InvoiceId);

            builder.Append(", ");
            builder.Append(nameof(BillingCodeId));
            builder.Append(" = ");
            builder.Append(BillingCodeId);

            builder.Append(", ");
            builder.Append(nameof(Date));
            builder.Append(" = ");
            builder.Append(Date);

            builder.Append(", ");
            builder.Append(nameof(Total));
            builder.Append(" = ");
            builder.Append(Total);

            builder.Append(", ");
            builder.Append(nameof(Description));
            builder.Append(" = ");
            builder.Append(Description);

            builder.Append(", ");
            builder.Append(nameof(ReversingStatusId));
            builder.Append(" = ");
            builder.Append(ReversingStatusId);

            builder.Append(", ");
            builder.Append(nameof(ReversingTargetEntityId));
            builder.Append(" = ");
            builder.Append(ReversingTargetEntityId);

            builder.Append(", ");
            builder.Append(nameof(Created_By));
            builder.Append(" = ");
            builder.Append(Created_By);

            builder.Append(", ");
            builder.Append(nameof(Created_At_Utc));
            builder.Append(" = ");
            builder.Append(Created_At_Utc);

            builder.Append(", ");
            builder.Append(nameof(Updated_At_Utc));
            builder.Append(" = ");
            builder.Append(Updated_At_Utc);

            // Returning true tells callers, including derived records, that members were written
            // and a separator is needed.
            return true;
        }
    }
}
