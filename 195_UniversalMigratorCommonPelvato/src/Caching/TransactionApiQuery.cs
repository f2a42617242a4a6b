/*
 * Declares a string-keyed endpoint query that returns transaction records.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class TransactionApiQuery() : EndpointApiQuery<string, TransactionJson>();
