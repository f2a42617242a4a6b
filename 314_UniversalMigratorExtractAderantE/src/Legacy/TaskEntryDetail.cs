/*
 * Holds one row of the taskdetails table, with a task's subject, rich-text description,
 * participants, priority and start and due dates, and reads every such row. Its string Id comes
 * from ccntrl_row. ListAsync hands an unfiltered SELECT and the private Parser to
 * LegacyParser.ListAsync. ToString and PrintMembers print the values in record form, and the
 * debugger display adds Subject and Description.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
    using global::System;
    using global::System.Data;
    using global::System.Collections.Generic;
    using global::System.Text;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::UniversalMigrator.Storage;
    using global::UniversalMigrator.Storage.Legacy;
    using static global::UniversalMigrator.Storage.Legacy.ParsingExtensions;
    
    /// <summary>
    /// Represents the <c>taskdetails</c> table.
    /// </summary>
    internal record TaskEntryDetail
        : LegacyRecord<string>
    {
        /// <summary>
        /// Both dates are non-nullable, unlike the dates in TaskEntry, so the value from
        /// TryParseDateTime is stored directly without an OldIsNull step.
        /// </summary>
        public required DateTime DateStarted { get; init; }
        public required DateTime DateDue { get; init; }
        public required string Subject { get; init; }
        public required string Description { get; init; }
        public required string Participants { get; init; }
        public required long Priority { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject)
                .Data.Add(Description);

        /// <summary>
        /// Description is read through the context's Description helper instead of TryParseString;
        /// the other text fields are read as plain strings.
        /// </summary>
        private static TaskEntryDetail Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseString(taskdetails_fields.ccntrl_row),
                DateStarted = Context.TryParseDateTime(taskdetails_fields.dstartdate),
                DateDue = Context.TryParseDateTime(taskdetails_fields.dduedate),
                Subject = Context.TryParseString(taskdetails_fields.csubject),
                Description = Context.Description(taskdetails_fields.xrichtextdescription),
                Priority = Context.TryParseLong(taskdetails_fields.npriority),
                Participants = Context.TryParseString(taskdetails_fields.cparticipants),
            };

        public static IAsyncEnumerable<TaskEntryDetail> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            global::System.Threading.CancellationToken Token = default
        )
        {
            // Reads every row of the table with no filter.
            const string SQL = $"SELECT * FROM {taskdetails_fields.TABLE_NAME}";

            return LegacyParser
                .ListAsync(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Token: Token,
                    Parser: Parser,
                    Query: SQL
                );
        }

        /// <summary>
        /// Returns the string representation of the record.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new();
            sb.Append($"{nameof(TaskEntryDetail)} {{ ");

            // Always true in this record, so the result ends with a space and the closing brace.
            if (this.PrintMembers(sb))
            {
                sb.Append(' ');
            }

            sb.Append('}');
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(DateStarted)} = ");
            // DateTime.ToString uses the current culture's format, so the printed dates can look
            // different from one machine to another.
            builder.Append(DateStarted.ToString());
            builder.Append($", {nameof(DateDue)} = ");
            builder.Append(DateDue.ToString());
            builder.Append($", {nameof(Subject)} = ");
            // Text fields are appended without quotes, so a Subject or Description that contains
            // commas or braces runs into the surrounding member list.
            builder.Append(this.Subject);
            builder.Append($", {nameof(Description)} = ");
            builder.Append(this.Description);
            builder.Append($", {nameof(Participants)} = ");
            builder.Append(this.Participants);
            builder.Append($", {nameof(Priority)} = ");
            builder.Append(Priority.ToString());
            return true;
        }
    }
}
