using System.Text;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

/// <summary>
/// Specifies options common to all inject agents.
/// </summary>
internal record AgentOptions : ConcurrentInjectorAgentOptionsBase
{
	/// <summary>
	/// Pinning the contract to this type keeps equality from depending on the runtime type of
	/// derived options.
	/// </summary>
	protected override Type EqualityContract => typeof (AgentOptions);
	
	public override string ToString () => ToString (this);
	protected override bool PrintMembers (StringBuilder builder) => base.PrintMembers (builder);
}
