/*
 * Participating contacts of a matter are read from a legacy query, one record per row. ListAsync
 * combines the MatterParticipatingContact_ilbw query text with the private Parser through
 * LegacyParser.ListAsync. Each record links a client and practice area pair to a contact and that
 * contact's role.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    
    internal record MatterParticipatingContact : LegacyRecord
    {
        public required String ClientId { get; init; }

        public required String PracticeAreaId { get; init; }

        public required String ContactId { get; init; }

        public required String ContactRole { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            DisplayBuilder Output = base.GetDebuggerDisplayBuilder(Builder);

            // The client and practice area together fill the Id part, the contact goes in as data,
            // and the role is placed after it.
            Output = Output.Id.Add(new[] { this.ClientId, this.PracticeAreaId });
            Output = Output.Data.Add(this.ContactId);
            Output = Output.Postfix.Add(this.ContactRole);
            return Output;
        }

        private static MatterParticipatingContact Parser(DataReaderParserContext Context)
        {
            // All four string properties are required, so every one must be set here; the column
            // names passed in must match the names the query returns.
            MatterParticipatingContact Output = new MatterParticipatingContact
            {
                ClientId = Context.TryParseString("ClientId", true),
                PracticeAreaId = Context.TryParseString("PracticeAreaId", true),
                ContactId = Context.TryParseString("ContactId", true),
                ContactRole = Context.TryParseString("ContactRole", true),
            };

            return Output;
        }

        public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            String SqlQuery = MatterParticipatingContact_ilbw.SqlQuery;

            return LegacyParser.ListAsync<MatterParticipatingContact>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
        }
    }
}
