/*
 * Loads the Documents_Hearings table as hearing document records that carry the shared base fields
 * plus a Subject. ListAsync passes the query and Parser to LegacyParser.ListAsync. ToString and
 * PrintMembers append Subject after whatever the base prints.
 */
#pragma warning disable CA1707

using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    internal record Documents_Hearings : Documents__Base
    {
        /// <summary>
        /// Only CaseID ties a hearing to its parent; the intake and contact parents are left at
        /// default. Unlike most of the document tables, Id is read from the fkHearingID column
        /// rather than ID.
        /// </summary>
        private static Documents_Hearings Parser(DataReaderParserContext Context)
            => new()
            {
                Id                      = Context.TryParseLong("fkHearingID"),
                Parent_MatterId_CaseTable = Context.TryParseLong("CaseID").ZeroIsNull(),
                Parent_MatterId_Intake  = default,
                Parent_ContactId_Contacts = default,
                Description             = Context.TryParseString("Description"),
                Link_Primary            = Context.TryParseString("Link_Primary"),
                Subject                 = Context.TryParseString("Subject"),
                Created_At              = Context.TryParseDateTime("DateCreated").OldIsNull(),
                Created_By_Name         = Context.TryParseString("CreatedBy"),
                Updated_At              = Context.TryParseDateTime("ModifDate").OldIsNull(),
                Updated_By_Name         = Context.TryParseString("ModifBy")
            };

        public static IAsyncEnumerable<Documents_Hearings> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SqlCommand = @"SELECT * FROM [Documents_Hearings]";

            // Token is passed through so enumeration of the returned sequence can be cancelled.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
        }

        public required string Subject { get; init; }

        public override string ToString()
        {
            StringBuilder fieldbuilder = new();

            fieldbuilder.Append("Documents_Hearings { ");
            // PrintMembers always returns true here, giving e.g. "Documents_Hearings { <base
            // members>, Subject = Trial }".
            if (PrintMembers(fieldbuilder))
                fieldbuilder.Append(' ');
            fieldbuilder.Append('}');

            return fieldbuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // No ", " is written when the base printed nothing, so Subject is then the first
            // member shown.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Subject = ");
            builder.Append(this.Subject);
            return true;
        }
    }
}
