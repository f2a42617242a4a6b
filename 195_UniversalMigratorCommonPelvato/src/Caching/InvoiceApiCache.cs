/*
 * Declares a string-keyed invoice query and a dictionary cache of invoices built from it.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class InvoiceApiQuery() : EndpointApiQuery<string, InvoiceJson>();

public class InvoiceApiCache() : AsyncDictionary<string, InvoiceJson, InvoiceJson>.FromQuery<InvoiceApiQuery>();
