/*
 * Loads activity templates from dbo.TimeActivityTemplates as records keyed by their trimmed
 * Activity_RecID string, with the ActivityDescription text as Description. ListAsync passes its
 * query and Parser to LegacyParser.ListAsync, and Parser fills each record from one row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    internal record TimeActivityTemplate : LegacyRecord<string>
    {
        protected override Type EqualityContract
        {
            get
            {
                return typeof(TimeActivityTemplate);
            }
        }

        public required string ReferenceCode
        {
            get;
            init;
        }

        public required string Description
        {
            get;
            init;
        }

        /// <summary>
        /// Appends Description to whatever the base builder already shows, so a template is
        /// recognisable by its text in the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        }

        private static TimeActivityTemplate Parser(DataReaderParserContext Context)
        {
            // The trimmed Activity_RecID is read once and used as both Id and ReferenceCode, so
            // the two are always equal for templates built here.
            string id = Context.TryParseString("Activity_RecID", ignoreCase: true);
            return new TimeActivityTemplate
            {
                Id = id,
                ReferenceCode = id,
                Description = Context.TryParseString("ActivityDescription", ignoreCase: true)
            };
        }

        public static IAsyncEnumerable<TimeActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            // The RTRIM aliases give Parser copies of the key and description without trailing
            // spaces.
            string Query = "SELECT *, RTRIM(Activity_RecID) AS Activity_RecID, RTRIM(ActivityDescription) AS ActivityDescription FROM dbo.TimeActivityTemplates";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
