using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

using FieldDefinition = FieldDefinitionJson;
using OptionDefinition = OptionDefinitionJson;

public record ResolvedContactFieldSet
	: ContactFieldSet<FieldDefinition, OptionDefinition>;
