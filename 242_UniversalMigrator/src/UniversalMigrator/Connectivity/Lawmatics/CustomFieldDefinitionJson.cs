using System.Text.Json;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Common.Json.ContentBuilders;

namespace UniversalMigrator.Connectivity.Lawmatics;

/// <summary>v1 Custom field definition</summary>
public record CustomFieldDefinitionJson : JsonBase<CustomFieldDefinitionJsonAttributes, CustomFieldDefinitionJsonLinks>;
