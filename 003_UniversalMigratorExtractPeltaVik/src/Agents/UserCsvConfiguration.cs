/*
 * Lets configuration choose which header each user field reads from, defaulting to the names in
 * UserCsvColumns, and turns those choices into a UserCsvParser through GetParser.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public record UserCsvConfiguration : DisplayRecord, IDynamicCsvParserSource<UserCsv>
    {
        public HeaderReference UserGuidColumn { get; init; } = HeaderReferences.FromColumn(UserCsvColumns.UserGuid);

        public HeaderReference DisplayNameColumn { get; init; } = HeaderReferences.FromColumn(UserCsvColumns.DisplayName);

        public HeaderReference EmailColumn { get; init; } = HeaderReferences.FromColumn(UserCsvColumns.Email);

        public HeaderReference DisabledColumn { get; init; } = HeaderReferences.FromColumn(UserCsvColumns.Disabled);

        /// <summary>
        /// Each call builds a new parser. The guid, name and email columns are read as strings,
        /// while Active comes from AgentHelpers.GetUserIsActive applied to the row with
        /// DisabledColumn.
        /// </summary>
        public IDynamicCsvParser<UserCsv> GetParser()
            => new UserCsvParser
            {
                UserGuid = ColumnProcessors.FromStringColumn(UserGuidColumn),
                DisplayName = ColumnProcessors.FromStringColumn(DisplayNameColumn),
                Email = ColumnProcessors.FromStringColumn(EmailColumn),
                Active = ColumnProcessors.FromFunc(x => AgentHelpers.GetUserIsActive(x, DisabledColumn))
            };
    }
}
