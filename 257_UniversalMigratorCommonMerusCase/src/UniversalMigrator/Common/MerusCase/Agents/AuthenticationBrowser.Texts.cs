// The text of this table is not in this repository: the domain that follows a shard's name in the
// address of the sign-in page. The constant gives its own name.

namespace UniversalMigrator.Common.MerusCase.Agents;

public partial class AuthenticationBrowser
{
	private const string Domain = nameof(Domain);
}
