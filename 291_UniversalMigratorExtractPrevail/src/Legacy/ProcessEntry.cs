/*
 * Reads process entries from the legacy database into immutable records linked to a practice area
 * by PracticeAreaId, each with a subject, an active flag and audit fields. ListAsync passes
 * TABLE's select text and Parser to LegacyParser.ListAsync, which returns the entries as an async
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal partial record ProcessEntry : EditableRecord
    {
        /// <summary>
        /// Holds a practice-area Id as a string, matching the string Id type of the PracticeArea
        /// record.
        /// </summary>
        private readonly string practiceAreaId;
        private readonly string subject;
        private readonly bool isActive;
        public required string PracticeAreaId
        {
            get => practiceAreaId;
            init => practiceAreaId = value;
        }

        public required string Subject
        {
            get => subject;
            init => subject = value;
        }

        public required bool IsActive
        {
            get => isActive;
            init => isActive = value;
        }

        /// <summary>
        /// Puts Subject in the Type part of the display, whereas Office and PracticeArea put Name
        /// in the Data part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(this.Subject)
                ;
        }

        /// <summary>
        /// Unlike the string-keyed records, this one reads the Id and the four audit values from
        /// TABLE.DEFAULT columns through dedicated parsers, while its own fields come from
        /// TABLE.COLUMN.
        /// </summary>
        private static ProcessEntry Parser(DataReaderParserContext Context)
        {
            return new ProcessEntry
            {
                Id = Context.TryParseId(TABLE.DEFAULT.ID),
                PracticeAreaId = Context.TryParseString(TABLE.COLUMN.PRACTICE_AREA_ID, true),
                Subject = Context.TryParseString(TABLE.COLUMN.SUBJECT, true),
                IsActive = Context.TryParseBool(TABLE.COLUMN.IS_ACTIVE),
                Created_At = Context.TryParseCreatedAt(TABLE.DEFAULT.CREATED_AT),
                Created_By = Context.TryParseCreatedBy(TABLE.DEFAULT.CREATED_BY),
                Updated_At = Context.TryParseUpdatedAt(TABLE.DEFAULT.UPDATED_AT),
                Updated_By = Context.TryParseUpdatedBy(TABLE.DEFAULT.UPDATED_BY)
            };
        }

        public static IAsyncEnumerable<ProcessEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var commandText = TABLE.GetSelectCommand();

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
