using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of custom field definitions unchanged.
/// </summary>
public class CustomFieldDefinitionApiQuery : ApiQuery<CustomFieldDefinitionJson>;
