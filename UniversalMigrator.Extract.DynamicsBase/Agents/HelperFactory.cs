namespace UniversalMigrator.Extract.DynamicsBase.Agents;

/// <summary>
/// Makes the helpers of one record type; a module fixes <typeparamref name="TSourceHelper"/> to its
/// own source helper (see the modules' HelperFactory&lt;TJson, THelper&gt;).
/// </summary>
public class HelperFactory<TJson, THelper, TSourceHelper>
	where THelper : AgentHelper<TJson>
	where TSourceHelper : SourceHelperBase
{
}
