/*
 * Reads contact type correspondence settings from a legacy database table and turns each row into
 * an immutable record. ListAsync passes the static Parser and the list-all command to
 * LegacyParser.ListAsync, which calls Parser with a context for each row read. Parser reads the
 * identifier and subject, then builds one ContactTypeOptionsEntry per contact column and keys them
 * by column in an immutable dictionary. ToString, PrintMembers and GetDebuggerDisplayBuilder only
 * format an already built record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Schema;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
    /// <summary>Directs correspondence configuration for a contact type.</summary>
    [AssociateDatabaseTable(Name = __TableName)]
    internal partial record ContactTypeOptions : LegacyRecord<string>
    {

        /// <summary>Display name of the contact type.</summary>
        public required string Subject { get; init; }

        /// <summary>Selection options of the contact type by contact column.</summary>
        public required ImmutableDictionary<ContactColumn, ContactTypeOptionsEntry> Entries { get; init; }

        /// <inheritdoc />
        [Pure]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger display adds the subject after whatever the base record contributes.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        /// <summary>
        /// Called by LegacyParser for each row, so it may only read columns that the list-all
        /// command selects.
        /// </summary>
        private static ContactTypeOptions Parser(DataReaderParserContext Context)
        {
            // The search name entry is built inline and is always Required, while each other
            // column goes through ParseContactTypeOptionsEntry with its own column and flag tag.
            // ToImmutableDictionary throws on a repeated key, so each ContactColumn may appear
            // only once here; as written there are fifteen distinct keys.
            var Entries = new ContactTypeOptionsEntry[]
            {
                new() { Column = ContactColumn.SearchName, Subject = Context.TryParseString(__ColumnSearchName, true), Visibility = ContactTypeOptionVisibility.Required },
                Context.ParseContactTypeOptionsEntry(ContactColumn.DateOfBirth, __ColumnDateOfBirth, __FlagTagDateOfBirth),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Gender, __ColumnGender, __FlagTagGender),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name, __ColumnName, __FlagTagName),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name_Short, __ColumnNameShort, __FlagTagNameShort),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name_Long, __ColumnNameLong, __FlagTagNameLong),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name_First, __ColumnNameFirst, __FlagTagNameFirst),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name_Middle, __ColumnNameMiddle, __FlagTagNameMiddle),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Name_Last, __ColumnNameLast, __FlagTagNameLast),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Title, __ColumnTitle, __FlagTagTitle),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Prefix, __ColumnPrefix, __FlagTagPrefix),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Occupation, __ColumnOccupation, __FlagTagOccupation),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Acn, __ColumnAcn, __FlagTagAcn),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Abn, __ColumnAbn, __FlagTagAbn),
                Context.ParseContactTypeOptionsEntry(ContactColumn.Tfn, __ColumnTfn, __FlagTagTfn),
            }.ToImmutableDictionary(x => x.Column);

            // Id and Subject are read with the same string parser and flag as the search name
            // subject.
            return new()
            {
                Id = Context.TryParseString(__ColumnId, true),
                Subject = Context.TryParseString(__ColumnSubject, true),
                Entries = Entries,
            };
        }

        /// <summary>Enumerates asynchronously from the specified database.</summary>
        /// <param name="ConnectionString">Database connection string.</param>
        /// <param name="ConnectionType">Type of the database connection.</param>
        /// <param name="Token">Cancellation token for asynchronous operations.</param>
        public static IAsyncEnumerable<ContactTypeOptions> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The command constant and table name come from the other part of this partial record.
            var Command = __CommandListAll;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        }

        /// <inheritdoc />
        [Pure]
        public override string ToString()
        {
            // Follows the compiler's record format, for example "ContactTypeOptions { Subject = X,
            // Entries = ... }", with base members first when the base prints any.
            var Builder = new StringBuilder();

            Builder.Append($"{GetType().Name} {{");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <inheritdoc />
        [Pure]
        protected override bool PrintMembers(StringBuilder Builder)
        {
            // The comma is added only when the base wrote members, so the text never starts with a
            // stray separator. Entries is formatted through the dictionary's own ToString, not
            // entry by entry, and returning true makes ToString add the space before the closing
            // brace.
            if (base.PrintMembers(Builder)) Builder.Append($", ");
            Builder.Append($"Subject = ");
            Builder.Append(Subject);
            Builder.Append($", Entries = ");
            Builder.Append($"{Entries}");
            return true;
        }

    }
}
