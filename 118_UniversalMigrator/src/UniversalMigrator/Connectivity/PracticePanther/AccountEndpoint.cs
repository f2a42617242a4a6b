/*
 * Reads AccountJson records from the accounts path, one by id or all as a list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther;

public class AccountEndpoint()
	: JsonEndpoint<AccountJson>
{
	protected override string GetFragment() => "accounts";
}
