/*
 * Reads BankAccountJson records from the bank_accounts path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class BankAccountEndpoint()
	: JsonEndpoint<BankAccountJson>
{
	protected override string GetFragment() => "bank_accounts";
}
