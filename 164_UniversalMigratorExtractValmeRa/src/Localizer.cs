using UniversalMigrator.Extract.ValmeRa.Agents;

namespace UniversalMigrator.Extract.ValmeRa;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(GLMasterAgent)] = "General Ledger Accounts",
		[typeof(EntityParticipatingEntityAgent)] = "Related Contacts",
		[typeof(TrustTransaction2Agent)] = "Cheque Printing Transactions",
		[typeof(TrustTransaction3Agent)] = "Debit Memo Transactions",
		[typeof(TestCodeAgent)] = "Test Codes",
	};
}
