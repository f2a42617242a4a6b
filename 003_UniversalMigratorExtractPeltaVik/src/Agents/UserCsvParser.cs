/*
 * Maps one raw CSV row to a UserCsv by running each configured column processor against that row.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public record UserCsvParser : DisplayRecord, IDynamicCsvParser<UserCsv>
    {
        public required IColumnProcessor<string> UserGuid { get; init; }

        public required IColumnProcessor<string> DisplayName { get; init; }

        public required IColumnProcessor<string> Email { get; init; }

        public required IColumnProcessor<bool> Active { get; init; }

        /// <summary>
        /// The guid column becomes User_Id and the display name becomes User_FullName, which
        /// UserAgent later splits into name parts.
        /// </summary>
        public UserCsv Parse(DynamicCsv Input)
            => new()
            {
                User_Id = UserGuid.GetValue(Input),
                User_FullName = DisplayName.GetValue(Input),
                User_Email = Email.GetValue(Input),
                User_Enabled = Active.GetValue(Input)
            };
    }
}
