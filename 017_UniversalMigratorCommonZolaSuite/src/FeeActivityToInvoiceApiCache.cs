/*
 * Narrows the inherited activity-to-invoice cache to invoice items tied to fees, overriding only
 * the item filter.
 */
using Framework;
using Framework.Connectivity;
using System;
using System.Collections.Concurrent;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class FeeActivityToInvoiceApiCache
        : ActivityToInvoiceApiCache
    {
        /// <summary>
        /// Substring test: items pass when their RelatedTable text contains Tables.FeeTable
        /// anywhere within it.
        /// </summary>
        protected override bool IncludeItem(Connectivity.ZolaSuite.InvoiceItemJson Input)
            => Input.RelatedTable
                .AsText()
                .Contains(Tables.FeeTable)
                ;
    }
}
