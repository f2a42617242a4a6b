/*
 * JSON record for one trust bank account. The string fields are nullable, while Deleted and
 * AccountUsage default to false and zero when unset.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record TrustOfficeJsonBankAccount : JsonRecord
{
    public string? BankAccountGuid { get; init; }

    public bool Deleted { get; init; }

    public string? AccountName { get; init; }

    public string? AccountNumber { get; init; }

    public string? Bsb { get; init; }

    public string? NameFileAs { get; init; }

    public long AccountUsage { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text adds the account name and the deleted status to the base display.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(AccountName).Status.IsDeleted(Deleted);
	}
}
