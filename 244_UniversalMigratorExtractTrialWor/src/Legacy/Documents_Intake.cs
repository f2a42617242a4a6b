/*
 * Loads the Documents_Intake table into document records tied to an intake rather than a case.
 * Parser sets Parent_MatterId_Intake from IntakeHeaderID and leaves the case and contact parents
 * at default. ListAsync hands it to LegacyParser.ListAsync. There is no PrintMembers override, so
 * ToString prints only what the base PrintMembers produces.
 */
#pragma warning disable CA1707

using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    internal record Documents_Intake : Documents__Base
    {
        /// <summary>
        /// Description is not read from the row but set to a fixed literal. IntakeHeaderID is
        /// stored without ZeroIsNull, unlike the CaseID parents in the other document tables.
        /// </summary>
        private static Documents_Intake Parser(DataReaderParserContext Context)
            => new()
            {
                Id                      = Context.TryParseLong("ID"),
                Parent_MatterId_CaseTable = default,
                Parent_MatterId_Intake  = Context.TryParseLong("IntakeHeaderID"),
                Parent_ContactId_Contacts = default,
                Description             = "PDAXL",
                Link_Primary            = Context.TryParseString("Link_Primary"),
                Created_At              = Context.TryParseDateTime("DateCreated").OldIsNull(),
                Created_By_Name         = Context.TryParseString("CreatedBy"),
                Updated_At              = Context.TryParseDateTime("ModifDate").OldIsNull(),
                Updated_By_Name         = Context.TryParseString("ModifBy")
            };

        public static IAsyncEnumerable<Documents_Intake> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SqlCommand = @"SELECT * FROM [Documents_Intake]";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
        }

        public override string ToString()
        {
            StringBuilder fieldbuilder = new();

            fieldbuilder.Append("Documents_Intake { ");
            // When the base PrintMembers returns false the result is "Documents_Intake { }".
            // Otherwise the base members are followed by a space before the closing brace.
            if (PrintMembers(fieldbuilder))
            {
                fieldbuilder.Append(' ');
            }
            fieldbuilder.Append('}');

            return fieldbuilder.ToString();
        }
    }
}
