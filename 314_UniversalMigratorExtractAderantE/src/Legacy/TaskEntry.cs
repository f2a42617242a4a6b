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
    /// Represents a task entry from the todo_list table.
    /// </summary>
    internal record TaskEntry
        : LegacyRecord<long>
    {
        public required bool IsActive { get; init; }
        public required string Task_Id { get; init; }
        public required long? Matter_Id { get; init; }
        public required long? CompletedBy_Id { get; init; }
        /// <summary>
        /// TaskStage is filled from the cmppercentcomplete column, while PercentComplete comes from
        /// nmppercentcomplete.
        /// </summary>
        public required string TaskStage { get; init; }
        public required long PercentComplete { get; init; }
        public required DateTime? Completed_At { get; init; }
        public required DateTime? Created_At { get; init; }
        public required long? Created_By { get; init; }
        public required DateTime? Updated_At { get; init; }
        public required long? Updated_By { get; init; }

        /// <summary>
        /// Adds only Task_Id to the base debugger text; the other fields appear only through
        /// ToString.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Task_Id);

        /// <summary>
        /// Every required property, plus Id from nkey, must be set in this initializer or the code
        /// will not compile. Completed_At is the one value passed through OldIsNull(null) after
        /// parsing, before it is stored.
        /// </summary>
        private static TaskEntry Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong(todo_list_fields.nkey),
                IsActive = Context.IsNotInactive(todo_list_fields.blnactive),
                Task_Id = Context.TryParseString(todo_list_fields.task_id),
                Matter_Id = Context.Matter_Id(todo_list_fields.nmattid),
                CompletedBy_Id = Context.TryParseLong(todo_list_fields.cusr),
                TaskStage = Context.TryParseString(todo_list_fields.cmppercentcomplete),
                PercentComplete = Context.TryParseLong(todo_list_fields.nmppercentcomplete),
                Completed_At = Context.TryParseDateTime(todo_list_fields.dcompleted).OldIsNull(null),
                Created_At = Context.Created(todo_list_fields.dcrt),
                Created_By = Context.Created_By(todo_list_fields.ccrt),
                Updated_At = Context.Last_Modified(todo_list_fields.dlastmod),
                Updated_By = Context.Last_Modified_By(todo_list_fields.clastmod),
            };

        /// <summary>
        /// The query is a compile-time constant, so every interpolated field name in it must be a
        /// constant as well. Keys below zero and the single key 2147483647 are left out. With no
        /// wildcards in the pattern, NOT LIKE 'SCADMIN' acts as an inequality. A row whose
        /// cassignedby is null also drops out, because NOT LIKE on null is not true in SQL.
        /// </summary>
        public static IAsyncEnumerable<TaskEntry> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            global::System.Threading.CancellationToken Token = default
        )
        {
            // exclude graph records, tasks that are templates and tasks with no assigned to user
            const string SQL =
                $"""
                SELECT * FROM todo_list
                WHERE {todo_list_fields.nkey} >= 0 and {todo_list_fields.nkey} <> 2147483647
                AND {todo_list_fields.cassignedby} not like 'SCADMIN'
                AND {todo_list_fields.cassignedto} is not null;
                """;

            // The sequence from LegacyParser.ListAsync is returned as is; this method opens no
            // connection itself.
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
            sb.Append($"{nameof(TaskEntry)} {{ ");

            // PrintMembers in this record always returns true, so a space always comes before the
            // closing brace, giving text such as "TaskEntry { ..., IsActive = True, ... }".
            if (this.PrintMembers(sb))
            {
                sb.Append(' ');
            }

            sb.Append('}');
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // If the base wrote members of its own, a comma separates them from IsActive;
            // otherwise the list starts with IsActive.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(IsActive)} = ");
            builder.Append(IsActive.ToString());
            builder.Append($", {nameof(Task_Id)} = ");
            builder.Append(this.Task_Id);
            builder.Append($", {nameof(Matter_Id)} = ");
            // Nullable<T>.ToString returns an empty string when there is no value, so a missing
            // Matter_Id prints as "Matter_Id = " with nothing after it. The same holds for the
            // other nullable fields below.
            builder.Append(Matter_Id.ToString());
            builder.Append($", {nameof(CompletedBy_Id)} = ");
            builder.Append(CompletedBy_Id.ToString());
            builder.Append($", {nameof(TaskStage)} = ");
            builder.Append(this.TaskStage);
            builder.Append($", {nameof(PercentComplete)} = ");
            builder.Append(PercentComplete.ToString());
            builder.Append($", {nameof(Completed_At)} = ");
            builder.Append(Completed_At.ToString());
            builder.Append($", {nameof(Created_At)} = ");
            builder.Append(Created_At.ToString());
            builder.Append($", {nameof(Created_By)} = ");
            builder.Append(Created_By.ToString());
            builder.Append($", {nameof(Updated_At)} = ");
            builder.Append(Updated_At.ToString());
            builder.Append($", {nameof(Updated_By)} = ");
            builder.Append(Updated_By.ToString());
            // Returning true tells ToString that members were written, so it adds the trailing
            // space.
            return true;
        }
    }
}
