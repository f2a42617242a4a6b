using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

using FieldDefinition = FieldDefinitionJson;
using OptionDefinition = OptionDefinitionJson;

public record ResolvedActivityFieldSet
	: ActivityFieldSet<FieldDefinition, OptionDefinition>;
