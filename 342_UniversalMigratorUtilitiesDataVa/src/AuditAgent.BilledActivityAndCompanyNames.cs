/*
 * Builds two data-validation audit checks for the agent: one sorts final activity packets by
 * billing state and the other sorts company contacts by the state of their full name. Each loads
 * its packets through All, counts in the database, then passes labelled counts to Bars, which
 * returns the DataValidationCheck.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using Enumerable = System.Linq.Enumerable;

namespace UniversalMigrator.Utilities.DataValidation.Agents
{
    internal sealed partial class AuditAgent
        :
            Agent<Include_Any>
    {
        /// <summary>
        /// Runs three separate counts over the same packet set and derives Other by subtraction, so
        /// Other holds every row that is neither invoiced nor billable-but-uninvoiced; for example
        /// total 100, invoiced 60 and invoiceable 25 give Other 15.
        /// </summary>
        private async Task<DataValidationCheck> BilledActivityAsync<TPacket>
        (
            MigrationDbContext Context, string Table,
            string Description, CancellationToken Token
        )
            where TPacket: ActivityPacket, new()
        {
            AgentLogger .Information("Auditing final '{Table}' activities...");

            var all                     =All<TPacket>(Context);

            long total                  =await (all.LongCountAsync(Token))
                                            .DefaultAwait();

            // An invoice Id counts only when it is non-null and not whitespace after Trim, which
            // is the exact negation of the next query's Id test, so no row falls in both counts.
            long invoiced               =await (all.LongCountAsync(x=> x.Final!.ArInvoice!.Id!=null && x.Final!.ArInvoice!.Id.Trim()!="", Token))
                                            .DefaultAwait();

            // Uninvoiced rows count here only when billable; uninvoiced, non-billable rows end up
            // in Other.
            long invoiceable            =await (all.LongCountAsync(x=> (x.Final!.ArInvoice!.Id==null || x.Final.ArInvoice.Id.Trim()=="") && x.Final!.IsBillable, Token))
                                            .DefaultAwait();

            return Bars
            (
                /*Agent*/       Table,
                                "Auditing final '{Table}' activities...",
                /*Description*/ Description,

                /*Pairs*/
                new CountMetricList<(string, long)>
                (
                    new (string, long)[]
                    {
                        ($"Invoiced", invoiced),
                        ($"Invoicable", invoiceable),
                        ($"Other", total -invoiced -invoiceable)
                    }
                )
            );
        }

        private async Task<DataValidationCheck> Contacts_CompanyNamesAsync
        (
            MigrationDbContext Context, CancellationToken Token
        )
        {
            AgentLogger .Information("Auditing final '{Table}' Contacts.FullName...");

            var all                                         =All<ContactPacket>(Context);

            // Grouping by FullName and counting run in the database; Merge then receives one
            // name-and-count entry per distinct company name.
            var names                                       =Merge
                                                            (
                                                                await ( all.Where(x=> x.Final!.Kind==ContactPacketKind.Company)
                                                                        .GroupBy(x=> x.Final!.FullName)
                                                                        .Select(x=> new KeyCount { Key=x.Key, Count= x.LongCount()})
                                                                        .ToListAsync(Token)
                                                                    )   .DefaultAwait()
                                                            );

            // Blank takes groups whose key IsBlank; the other buckets split non-blank names by
            // Count, so a name used three times adds 3 to Duplicated and a name used once adds 1
            // to Orphaned.
            return   Bars(
                /*Agent*/               UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
                                        "Auditing final '{Table}' Contacts.FullName...",
                /*Description*/         "'Contacts.FullName'",
                /*Pairs*/
                new CountMetricList<(string, long)>
                (
                    new (string, long)[]
                    {
                        ($"Blank"       , names.Where(x=> IsBlank(x.Key)).Sum(x=> x.Count)
                        ),
                        ($"Duplicated"  , names.Where(x=> !IsBlank(x.Key) && x.Count>1).Sum(x=> x.Count)
                        ),
                        ($"Orphaned"    , names.Where(x=> !IsBlank(x.Key) && x.Count==1).Sum(x=> x.Count)
                        )
                    }
                )
            );
        }
    }
}
