/*
 * Declares a string-keyed invoice total query and a dictionary cache built from it.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class InvoiceTotalApiQuery() : EndpointApiQuery<string, InvoiceTotalJson>();

public class InvoiceTotalApiCache() : AsyncDictionary<string, InvoiceTotalJson, InvoiceTotalJson>.FromQuery<InvoiceTotalApiQuery>();
