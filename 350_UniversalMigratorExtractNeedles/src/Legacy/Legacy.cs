/*
 * Reads reference tables from a legacy database into typed records. Each record type pairs a SQL
 * query in ListAsync with a private Parser that turns one reader row into an instance. ListAsync
 * passes both to LegacyParser.ListAsync, which returns the parsed rows as an async stream. Column
 * aliases in each query must match the names the parser looks up, and many of those come from
 * nameof, so renaming a property also changes which column it reads.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy
{
    /// <summary>
    /// Both Id and Subject hold the office's Subject text, so an office is identified by its name.
    /// </summary>
    internal record Office : LegacyRecord<string>
    {
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static Office Parser(DataReaderParserContext Context)
        {
            var id = Context.TryParseString(nameof(Id), true)!;
            return new Office
            {
                Id = id,
                Subject = id,
            };
        }

        public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Subject is selected twice, once as Id, because Parser reads the Id column. The ORDER
            // BY makes offices stream alphabetically.
            var sql = $"SELECT Subject AS Id, Subject FROM US_OFFICE ORDER BY Subject";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

    /// <summary>
    /// Identified by the composite (KEYNO, LOCATION) pair: a row with key 12 at location 3 gets Id
    /// (12, 3).
    /// </summary>
    internal record Picklist : LegacyRecord<(long Key, long Location)>
    {
        public required long Key { get; init; }
        public required long Location { get; init; }
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static Picklist Parser(DataReaderParserContext Context)
        {
            // nameof(Key) resolves to "Key", which is the alias given to KEYNO in ListAsync.
            var key = Context.TryParseLong(nameof(Key));
            var location = Context.TryParseLong(nameof(Location));
            return new Picklist
            {
                Id = (key, location),
                Key = key,
                Location = location,
                Subject = Context.TryParseString(nameof(Subject), true)!,
            };
        }

        public static IAsyncEnumerable<Picklist> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // There is no ORDER BY here, so the row order is whatever the database returns.
            var sql = $"SELECT KEYNO AS Key, LOCATION AS Location, [TEXT] AS Subject FROM US_PICK";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

    /// <summary>
    /// An entry of a picklist. PicklistId holds the parent's (key, location) pair, in the same
    /// shape as Picklist.Id, so items can be matched to their parent records.
    /// </summary>
    internal record PicklistItem : LegacyRecord<(long Key, long Location)>
    {
        public required long Key { get; init; }
        public required long Location { get; init; }
        public required (long Key, long Location) PicklistId { get; init; }
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static PicklistItem Parser(DataReaderParserContext Context)
        {
            var key = Context.TryParseLong(nameof(Key));
            var location = Context.TryParseLong(nameof(Location));
            // These are literal strings because there are no PickKey or PickLocation properties.
            // They must match the aliases on the joined US_PICK columns.
            var picklistKey = Context.TryParseLong("PickKey");
            var picklistLocation = Context.TryParseLong("PickLocation");
            return new PicklistItem
            {
                Id = (key, location),
                Key = key,
                Location = location,
                PicklistId = (picklistKey, picklistLocation),
                Subject = Context.TryParseString(nameof(Subject), true)!,
            };
        }

        public static IAsyncEnumerable<PicklistItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Only rows whose PARENTTABLE is 'PICK' are joined, and only PARENTKEY is compared
            // with KEYNO. PickLocation is taken from whichever pick row matched. Sorting by parent
            // text, then by short text, keeps each picklist's items together.
            var sql = $"SELECT PICKLIST.KEYNO AS Key, PICKLIST.LOCATION AS Location, PICKLIST.[TEXT] AS Subject, PICK.KEYNO AS PickKey, PICK.LOCATION AS PickLocation FROM US_PICKLIST AS PICKLIST JOIN US_PICK AS PICK ON PICKLIST.PARENTKEY = PICK.KEYNO WHERE PICKLIST.PARENTTABLE = 'PICK' ORDER BY PICK.[TEXT], PICKLIST.SHORTTEXT";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

    /// <summary>
    /// Carries up to nine phase labels and nine date labels, keyed by their column suffix 1 to 9.
    /// </summary>
    internal record PracticeArea : LegacyRecord<string>
    {
        public required bool IsActive { get; init; }
        public required string ReferenceCode { get; init; }
        public required string Subject { get; init; }
        public required string Description { get; init; }
        public required ImmutableDictionary<long, string> PhaseNames { get; init; }
        public required ImmutableDictionary<long, string> DateNames { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static PracticeArea Parser(DataReaderParserContext Context)
        {
            // A number is added only when its column is in the result set. If PHASENAME4 were not
            // selected, key 4 would be absent from the dictionary rather than stored with an empty
            // value.
            Dictionary<long, string> phaseNames = new();
            Dictionary<long, string> dateNames = new();
            for (var i = 1; i <= 9; i++)
            {
                var columnName = $"PHASENAME{i}";
                if (Context.ColumnNames.Contains(columnName))
                    phaseNames[i] = Context.TryParseString(columnName, true)!;
            }
            for (var i = 1; i <= 9; i++)
            {
                var columnName = $"DATENAME{i}";
                if (Context.ColumnNames.Contains(columnName))
                    dateNames[i] = Context.TryParseString(columnName, true)!;
            }
            // AREA is used as both the Id and the ReferenceCode.
            var area = Context.TryParseString("AREA", true)!;
            return new PracticeArea
            {
                Id = area,
                IsActive = Context.TryParseBoolYN("ACTIVE"),
                ReferenceCode = area,
                Subject = Context.TryParseString("DESCRIP", true)!,
                Description = Context.TryParseString("DESC", true)!,
                PhaseNames = phaseNames.ToImmutableDictionary(),
                DateNames = dateNames.ToImmutableDictionary(),
            };
        }

        public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Parser reads AREA, ACTIVE, DESCRIP, DESC and the numbered name columns, so those
            // names must stay in this list. DESC is bracketed because it is a reserved SQL
            // keyword.
            var sql = $"SELECT AREA, ACTIVE, DESCRIP, [DESC], PHASENAME1, PHASENAME2, PHASENAME3, PHASENAME4, PHASENAME5, PHASENAME6, PHASENAME7, PHASENAME8, PHASENAME9, DATENAME1, DATENAME2, DATENAME3, DATENAME4, DATENAME5, DATENAME6, DATENAME7, DATENAME8, DATENAME9, REDEVBILLTO, REGISTRATIONORIGIN, REGISTRATIONUNDER, REGISTER, REGULARFORM, ADVERSEPARTY, OTHEROFFICIALCODE, HIGHWIREMATTERTYPE, HIGHWIRECASETYPE, ALTMATTERTYPE FROM US_PRACAREA";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

    /// <summary>
    /// Id and ContactId are the same name key pair. Expert, Specialty and Code have setters, so
    /// they can change after the record is created, unlike ContactId.
    /// </summary>
    internal record Provider : LegacyRecord<(long NameKey, long NameLocation)>
    {
        public required (long NameKey, long NameLocation) ContactId { get; init; }
        public required bool Expert { get; set; }
        public required string Specialty { get; set; }
        public required string Code { get; set; }

        /// <summary>
        /// The debugger display shows Code, with Specialty as its prefix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Code).Prefix.Add(Specialty);

        private static Provider Parser(DataReaderParserContext Context)
        {
            // nameof(ContactId.NameKey) yields "NameKey", which matches the NAMEKEY alias in the
            // query.
            var nameKey = Context.TryParseLong(nameof(ContactId.NameKey));
            var nameLocation = Context.TryParseLong(nameof(ContactId.NameLocation));
            return new Provider
            {
                Id = (nameKey, nameLocation),
                ContactId = (nameKey, nameLocation),
                Expert = Context.TryParseBoolYN(nameof(Expert)),
                Specialty = Context.TryParseString(nameof(Specialty), true)!,
                Code = Context.TryParseString("Code", true)!,
            };
        }

        public static IAsyncEnumerable<Provider> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The table name is reused to qualify the ST column, which is aliased as Code.
            const string TableName = "US_SPECIALIST";
            // If a contact has several rows, the records share one Id. The ORDER BY places them
            // next to each other, sorted by specialty and then code.
            var sql = $"SELECT NAMEKEY AS NameKey, NAMELOCATION AS NameLocation, EXPERT AS Expert, SPECIALTY AS Specialty, {TableName}.ST AS Code FROM {TableName} ORDER BY NAMEKEY, NAMELOCATION, SPECIALTY, {TableName}.ST";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

    /// <summary>
    /// Derives from the non-generic LegacyRecord, and its parser sets no Id. A row is identified
    /// only by its Table and Column text.
    /// </summary>
    internal record TableColumn : LegacyRecord
    {
        public required string Table { get; init; }
        public required string Column { get; init; }

        private static TableColumn Parser(DataReaderParserContext Context)
        {
            var table = Context.TryParseString(nameof(Table), true)!;
            var column = Context.TryParseString(nameof(Column), true)!;
            return new TableColumn
            {
                Table = table,
                Column = column,
            };
        }

        public static IAsyncEnumerable<TableColumn> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Table, CancellationToken Token = default)
        {
            // Single quotes in the table name are doubled, so O'Brien becomes 'O''Brien' inside
            // the literal. A null Table adds nothing to the concatenation, so the query compares
            // TbName with an empty literal. Rows come back sorted by field name within the table.
            var sql = "SELECT TbName AS 'Table', fld_name AS 'Column' FROM fm_fielddefs WHERE TbName = '" + Table?.Replace("'", "''") + "' ORDER BY TbName, fld_name";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
