/*
 * Declares a string-keyed query for matter type configurations and a dictionary cache built from
 * that query.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterTypeConfigurationApiQuery() : EndpointApiQuery<string, MatterTypeConfigurationJson>();

public class MatterTypeConfigurationApiCache() : AsyncDictionary<string, MatterTypeConfigurationJson, MatterTypeConfigurationJson>.FromQuery<MatterTypeConfigurationApiQuery>();
