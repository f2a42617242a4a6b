/*
 * Declares a string-keyed payment query and a dictionary cache of payments built from it.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class PaymentApiQuery() : EndpointApiQuery<string, PaymentJson>();

public class PaymentApiCache() : AsyncDictionary<string, PaymentJson, PaymentJson>.FromQuery<PaymentApiQuery>();
