/*
 * Declares a string-keyed query for contact summary records and a dictionary cache built from that
 * query.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class ContactSummaryApiQuery() : EndpointApiQuery<string, ContactSummaryJson>();

public class ContactSummaryApiCache() : AsyncDictionary<string, ContactSummaryJson, ContactSummaryJson>.FromQuery<ContactSummaryApiQuery>();
