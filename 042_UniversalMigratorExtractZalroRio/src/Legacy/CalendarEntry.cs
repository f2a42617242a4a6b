/*
 * Loads calendar entries from the CALENDAR table. Each entry can link to a matter, a category and
 * a creating contact, and carries times, text fields, a priority, a privacy flag and an organizer
 * email. ListAsync passes a whole-table select and the private Parser to LegacyParser, which maps
 * each reader row through Parser. The numeric PRIORITY column is turned into a CalendarPriority by
 * CalendarPriorities.Parse. The debugger display shows the description after the base record's own
 * text.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
    internal record CalendarEntry
        : LegacyRecord<long>
    {
        public required long? MatterId { get; init; }
        public required long? CategoryId { get; init; } // Категория
        public required long? Created_ById { get; init; } // R к таблице Контакт (Контакт, который создал)
        public required string? Location { get; init; } // Местоположение
        public required string? Subject { get; init; } // Название
        public required string? Description { get; init; } // Описание
        public required DateTime Date_From { get; init; } // Дата/Время Начала
        public required DateTime Date_Till { get; init; } // Дата/Время окончания
        public required CalendarPriority Priority { get; init; } // Важность
        public required DateTime Reminder { get; init; } // Напоминание
        public required bool IsPrivate { get; init; } // Скрыто
        public required string? OrganizerEmail { get; init; } // организатор
        public required DateTime Updated_At { get; init; } // Дата изменения

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(Description);

        /// <summary>
        /// Matter and category ids pass through ZeroIsNull, but the creator id uses DefaultIsNull
        /// with 0. All four timestamps are read as non-nullable DateTime values.
        /// </summary>
        private static CalendarEntry Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong("ID"),
            MatterId = Context.TryParseLong("MATTER_ID").ZeroIsNull(),
            CategoryId = Context.TryParseLong("CATEGORY_ID").ZeroIsNull(),
            Location = Context.TryParseString("LOCATION"),
            Subject = Context.TryParseString("SUBJECT"),
            Description = Context.TryParseString("DESCRIPTION"),
            Date_From = Context.TryParseDateTime("DATEFROM"),
            Date_Till = Context.TryParseDateTime("DATETILL"),
            Priority = CalendarPriorities.Parse(Context.TryParseLong("PRIORITY")),
            Reminder = Context.TryParseDateTime("REMINDER"),
            IsPrivate = Context.TryParseBool("PRIVATE"),
            OrganizerEmail = Context.TryParseString("ORGANIZER"),
            Created_ById = Context.TryParseLong("CREATED_BY_ID").DefaultIsNull(0),
            Updated_At = Context.TryParseDateTime("UPDATED_AT")
        };

        public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Every row is read, and nothing is filtered or ordered.
            var sql = "select * from CALENDAR";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
