/*
 * Reads the steps of legacy process entries into immutable records, each tied to its entry by
 * ProcessEntryId and carrying level, type, subject, outcome and statute data. Parser maps one
 * row's columns onto a record, taking the Id and audit values from TABLE.DEFAULT and everything
 * else from TABLE.COLUMN. ListAsync hands that mapping and TABLE's select text to
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal partial record ProcessEntryStep : EditableRecord
    {
        private readonly string processEntryId;
        private readonly string level;
        private readonly string type;
        private readonly string subject;
        /// <summary>
        /// This field and nextProcesEntryStepId are copied as raw strings from their columns, so
        /// nothing here checks them against other steps.
        /// </summary>
        private readonly string level_Next;
        private readonly string nextProcesEntryStepId;
        private readonly string outcome;
        /// <summary>
        /// The only non-string field; Parser fills it with TryParseBool from the IS_STATUTE column.
        /// </summary>
        private readonly bool isStatute;

        public required string ProcessEntryId
        {
            get => processEntryId;
            init => processEntryId = value;
        }

        public required string Level
        {
            get => level;
            init => level = value;
        }

        public required string Type
        {
            get => type;
            init => type = value;
        }

        public required string Subject
        {
            get => subject;
            init => subject = value;
        }

        public required string Level_Next
        {
            get => level_Next;
            init => level_Next = value;
        }

        public required string NextProcesEntryStepId
        {
            get => nextProcesEntryStepId;
            init => nextProcesEntryStepId = value;
        }

        public required string Outcome
        {
            get => outcome;
            init => outcome = value;
        }

        public required bool IsStatute
        {
            get => isStatute;
            init => isStatute = value;
        }

        /// <summary>
        /// Shows Subject in the Type part of the debugger display, the same way ProcessEntry does.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(this.Subject)
                ;
        }

        /// <summary>
        /// Every required property is set here, so adding one means adding its column read too; the
        /// NEXT_PROCESS_ENTRY_STEP_ID column feeds the property spelled NextProcesEntryStepId.
        /// </summary>
        private static ProcessEntryStep Parser(DataReaderParserContext Context)
        {
            return new ProcessEntryStep
            {
                Id = Context.TryParseId(TABLE.DEFAULT.ID),
                ProcessEntryId = Context.TryParseString(TABLE.COLUMN.PROCESS_ENTRY_ID, true),
                Level = Context.TryParseString(TABLE.COLUMN.LEVEL, true),
                Type = Context.TryParseString(TABLE.COLUMN.TYPE, true),
                Subject = Context.TryParseString(TABLE.COLUMN.SUBJECT, true),
                Level_Next = Context.TryParseString(TABLE.COLUMN.LEVEL_NEXT, true),
                NextProcesEntryStepId = Context.TryParseString(TABLE.COLUMN.NEXT_PROCESS_ENTRY_STEP_ID, true),
                Outcome = Context.TryParseString(TABLE.COLUMN.OUTCOME, true),
                IsStatute = Context.TryParseBool(TABLE.COLUMN.IS_STATUTE),
                Created_At = Context.TryParseCreatedAt(TABLE.DEFAULT.CREATED_AT),
                Created_By = Context.TryParseCreatedBy(TABLE.DEFAULT.CREATED_BY),
                Updated_At = Context.TryParseUpdatedAt(TABLE.DEFAULT.UPDATED_AT),
                Updated_By = Context.TryParseUpdatedBy(TABLE.DEFAULT.UPDATED_BY)
            };
        }

        /// <summary>
        /// The token defaults to none, so a caller that omits it cannot cancel the listing.
        /// </summary>
        public static IAsyncEnumerable<ProcessEntryStep> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var commandText = TABLE.GetSelectCommand();

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
