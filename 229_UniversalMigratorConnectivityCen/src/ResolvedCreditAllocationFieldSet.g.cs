using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.CenterBase;

using FieldDefinition = FieldDefinitionJson;
using OptionDefinition = OptionDefinitionJson;

public record ResolvedCreditAllocationFieldSet
	: CreditAllocationFieldSet<FieldDefinition, OptionDefinition>;
