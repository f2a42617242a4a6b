/*
 * Carries the contact id from a matter's invoice-sharing setting, shown in the debugger as a named
 * expression.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record MatterShareInvoiceSetting : JsonRecord
{
	public long? ContactId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(ContactId, nameof(ContactId));
}
