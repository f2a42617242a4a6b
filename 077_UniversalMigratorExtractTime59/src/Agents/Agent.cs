using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Time59.Agents;

/// <summary>
/// Base for the Time59 extractor agents, which take no agent arguments; source records are kept
/// as JSON written by the connectivity's serializer.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Id of the unapplied-funds bank account that unapplied payment balances are booked against.
	/// </summary>
	protected static string FinancialAccount_UnappliedFunds_Id { get; } = nameof(FinancialAccount_UnappliedFunds_Id);

	protected static string Serialize<T>(T Content) => Connectivity.Time59.ConfiguredJsonSerializers.Default.Serialize(Content);
}
