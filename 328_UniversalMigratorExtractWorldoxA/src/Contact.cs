/*
 * Reads contact rows from a CSV source and turns each row into a ContactCsv record.
 * ContactDynamicCsvCache pulls the raw dynamic rows from the configured Include_Contact_Source.
 * ContactCsvCache then runs those rows through the ContactCsvColumnParser held in
 * ContactAgentOptions. ContactCsvCache_ByContactId indexes the parsed records by Contact_Id. The
 * parser comes from ContactCsvConfiguration, which maps header references to column processors and
 * by default points them at the column lists in ContactCsvColumns.
 */
using CsvHelper;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record ContactAgentOptions : Csv.Agents.AgentOptions
    {
        public ContactCsvColumnParser Mapper { get; init; }

        public ContactAgentOptions()
        {
        }

        /// <summary>
        /// Enabled follows Include_Contact. Because of the ?. operator, Mapper stays null when
        /// Include_Contact_Config is not set, so the parsed cache then has no parser to apply.
        /// </summary>
        public ContactAgentOptions(MigrationEngineOptions Options) : this()
        {
            Enabled = Options.Include_Contact;
            Mapper = Options.Include_Contact_Config?.GetParser();
        }
    }

    public record ContactCsv : DisplayRecord
    {
        // Same as filename ("DocumentBase").
        public required string Contact_Id { get; init; }

        // Also useful for debugging.
        public required string Contact_DisplayNumber { get; init; }

        // Reasonable description.
        public required string Contact_FullName { get; init; }

        public required PacketStatus Contact_Status { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The base builder output comes first. Contact_Id and Contact_DisplayNumber are then
            // added to the Id section and the full name to the Data section.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Contact_Id)
                .Id.Add(Contact_DisplayNumber)
                .Data.Add(Contact_FullName)
                ;
        }
    }

    internal class ContactCsvCache : Csv.Agents.ParsedCsvValuesCache<ContactCsv, ContactDynamicCsvCache>
    {
        public required ContactAgentOptions Context { protected get; init; }

        protected override IAsyncEnumerable<ContactCsv> GetValuesAsync()
        {
            // Parses the raw rows already held by ContactDynamicCsvCache, reached through
            // Cache.Values, with the mapper from the options; the parsed values depend on that
            // dynamic cache being filled.
            return GetRecordsAsync(Context.Mapper, Cache.Values);
        }
    }

    internal class ContactCsvCache_ByContactId : AsyncLookup<string, ContactCsv, ContactCsv>.FromQuery<ContactCsvCache>
    {
        protected override string GetId([DisallowNull] ContactCsv Input)
        {
            // The lookup key is the contact id, which by default comes from the DocumentBase
            // column.
            return Input.Contact_Id;
        }
    }

    public static class ContactCsvColumns
    {
        /// <summary>
        /// This is the unique identifier, and is also the name of the BASE entry.
        /// </summary>
        public static System.Collections.Immutable.ImmutableArray<string> ContactId { get; } = [
            Strings.DocumentBase
        ];

        /// <summary>
        /// This is useful for debugging, and might be a professional user handle.
        /// </summary>
        public static System.Collections.Immutable.ImmutableArray<string> ContactDescription { get; } = [
            Strings.Description
        ];

        /// <summary>
        /// This isn't useful.
        /// </summary>
        public static System.Collections.Immutable.ImmutableArray<string> ContactStatus { get; } = [
            Strings.DocumentStatus
        ];
    }

    public record ContactCsvConfiguration : DisplayRecord
    {
        public HeaderReference ContactIdColumn { get; init; }

        public HeaderReference ContactDescriptionColumn { get; init; }

        public HeaderReference ContactStatusColumn { get; init; }

        /// <summary>
        /// Contact_Id and Contact_DisplayNumber are both built from ContactIdColumn with the same
        /// string processor, so the two fields carry the same column value. Status instead goes
        /// through the custom FromActive processor, which yields a PacketStatus.
        /// </summary>
        public ContactCsvColumnParser GetParser()
        {
            return new ContactCsvColumnParser
            {
                Contact_Id = ColumnProcessors.FromStringColumn(ContactIdColumn),
                Contact_DisplayNumber = ColumnProcessors.FromStringColumn(ContactIdColumn),
                Contact_FullName = ColumnProcessors.FromStringColumn(ContactDescriptionColumn),
                Contact_Status = CustomColumnProcessors.FromActive(ContactStatusColumn),
            };
        }

        /// <summary>
        /// Each reference defaults to the header names listed in ContactCsvColumns; an object
        /// initializer can replace any of them because the properties are init-only.
        /// </summary>
        public ContactCsvConfiguration()
        {
            ContactIdColumn = HeaderReferences.FromColumn(ContactCsvColumns.ContactId);
            ContactDescriptionColumn = HeaderReferences.FromColumn(ContactCsvColumns.ContactDescription);
            ContactStatusColumn = HeaderReferences.FromColumn(ContactCsvColumns.ContactStatus);
        }
    }

    public record ContactCsvColumnParser : DisplayRecord, IDynamicCsvParser<ContactCsv>
    {
        public IColumnProcessor<string> Contact_Id { get; init; }

        public IColumnProcessor<string> Contact_DisplayNumber { get; init; }

        public IColumnProcessor<string> Contact_FullName { get; init; }

        public IColumnProcessor<PacketStatus> Contact_Status { get; init; }

        /// <summary>
        /// Every processor reads from the same dynamic row, so one input row yields exactly one
        /// ContactCsv with all four fields set.
        /// </summary>
        public ContactCsv Parse(DynamicCsv Input)
        {
            return new ContactCsv
            {
                Contact_Id = Contact_Id.GetValue(Input),
                Contact_DisplayNumber = Contact_DisplayNumber.GetValue(Input),
                Contact_FullName = Contact_FullName.GetValue(Input),
                Contact_Status = Contact_Status.GetValue(Input),
            };
        }

        /// <summary>
        /// These defaults apply only to fields an initializer leaves unset; GetParser replaces all
        /// four.
        /// </summary>
        public ContactCsvColumnParser()
        {
            Contact_Id = ColumnProcessors.Empty;
            Contact_DisplayNumber = ColumnProcessors.Empty;
            Contact_FullName = ColumnProcessors.Empty;

            // In Worldox, if no explicit values were set, then everything is ACTIVE.
            Contact_Status = ColumnProcessors.Active;
        }
    }

    internal class ContactDynamicCsvCache : Csv.Agents.DynamicCsvValuesCache
    {
        public required ContactAgentOptions Context { protected get; init; }

        public required Include_Contact_Source Source { protected get; init; }

        protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
        {
            // Whatever Source.TryGetValue() returns is handed to the base GetRecordsAsync, which
            // produces the dynamic rows.
            return GetRecordsAsync(Source.TryGetValue());
        }
    }
}
