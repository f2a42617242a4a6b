/*
 * Declares a long-keyed query for custom field definitions, adding nothing to ApiQuery.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class CustomFieldDefinitionApiQuery : ApiQuery<long, CustomFieldDefinitionJson>;
