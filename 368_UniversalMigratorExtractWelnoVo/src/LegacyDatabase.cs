/*
 * Lists, for each legacy record type, the method that reads its rows, so that the shared database
 * base class can draw on one set of readers.
 */
using UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Extract.WelnoVo;

/// <summary>
/// The WelnoVo database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry is a method group of one shape: a connection string, a connection type and a
	/// token in, an async stream of records out. A new record type is read only once its ListAsync
	/// is added here.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Account.ListAsync },
		{ AddressPhone.ListAsync },
		{ AddressPostal.ListAsync },
		{ AddressPostal_2.ListAsync },
		{ BankAccount.ListAsync },
		{ CalendarCategory.ListAsync },
		{ CalendarEntry.ListAsync },
		{ ChartOfAccount.ListAsync },
		{ Client.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactReferral.ListAsync },
		{ Court.ListAsync },
		{ DebtorKind.ListAsync },
		{ Deposit.ListAsync },
		{ FeeFiling.ListAsync },
		{ FeeJudgment.ListAsync },
		{ History.ListAsync },
		{ Invoice.ListAsync },
		{ Journal.ListAsync },
		{ Judgment.ListAsync },
		{ Matter.ListAsync },
		{ MatterAccountLink.ListAsync },
		{ MatterBankruptcy.ListAsync },
		{ MatterJmtDate.ListAsync },
		{ MatterParticipant.ListAsync },
		{ MatterParticipantRoles.ListAsync },
		{ MatterStage.ListAsync },
		{ RateClass.ListAsync },
		{ TrustBalance.ListAsync },
		{ User.ListAsync },
	};
}
