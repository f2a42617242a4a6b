using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// The table name comes from nameof(InvoicePayment), the singular type name; a duplicate Id
    /// makes the unique index fail.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(InvoicePayment) + " ALTER COLUMN " + nameof(InvoicePaymentCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(InvoicePayment) + "_Id" + " ON " + nameof(InvoicePayment) + "(" + nameof(InvoicePaymentCache.Id) + ")")]
    internal partial class InvoicePaymentCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoicePayment>
    {
    }
}
