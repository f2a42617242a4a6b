using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Tornedex.Caching;

public class OptionSetDefinitionQuery : ApiQuery<OptionSetDefinitionJson>;

/// <summary>
/// The service's global option sets (choice lists), by metadata id; a field's own option set that
/// comes without its options is looked up here.
/// </summary>
public class OptionSetDefinitionCache : AsyncDictionary<string, OptionSetDefinitionJson>.FromQuery<OptionSetDefinitionQuery>;
