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
    /// Represents the <c>todo_userlink</c> table.
    /// </summary>
    internal record TaskEntryAssignedToUser
        : LegacyRecord<string>
    {
        /// <summary>
        /// Gets the Task id where the task is assigned to multiple users.
        /// </summary>
        public required long TaskEntry_Id { get; init; }

        /// <summary>
        /// Gets the corresponding user id.
        /// </summary>
        public required long User_Id { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(TaskEntry_Id)
                .Data.Add(User_Id);

        /// <summary>
        /// Maps ccntrl_row to Id, ntasklink to TaskEntry_Id and nlinkto to User_Id; both links are
        /// non-nullable longs.
        /// </summary>
        private static TaskEntryAssignedToUser Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseString(todo_userlink_fields.ccntrl_row),
                TaskEntry_Id = Context.TryParseLong(todo_userlink_fields.ntasklink),
                User_Id = Context.TryParseLong(todo_userlink_fields.nlinkto),
            };

        public static IAsyncEnumerable<TaskEntryAssignedToUser> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            global::System.Threading.CancellationToken Token = default
        )
        {
            // There is no WHERE clause, so the result can include links whose task number matches
            // rows that TaskEntry.ListAsync filters out.
            const string SQL = $"SELECT * FROM {todo_userlink_fields.TABLE_NAME}";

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
            sb.Append($"{nameof(TaskEntryAssignedToUser)} {{ ");

            // PrintMembers here always returns true, so the text ends with a space and a brace,
            // for example "TaskEntryAssignedToUser { ..., TaskEntry_Id = 5, User_Id = 7 }".
            if (this.PrintMembers(sb))
            {
                sb.Append(' ');
            }

            sb.Append('}');
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // A comma follows the base members only when the base reports that it wrote some.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            // Both fields are plain longs, so each always prints as a number, never as empty text.
            builder.Append($"{nameof(TaskEntry_Id)} = ");
            builder.Append(TaskEntry_Id.ToString());
            builder.Append($", {nameof(User_Id)} = ");
            builder.Append(User_Id.ToString());
            return true;
        }
    }
}
