using static a;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Describes a user to add; every unset field keeps the default value given below.
/// </summary>
// Written as the rows of the user import (UserEndpoint.AddAsync), its own columns only.
[CsvHelper.CsvRecord, CsvHelper.CsvIgnoreBase]
public partial record UserAddRequest : JsonBase
{
	public string FirstName { get; init; } = a.bd.zo();

	public string MiddleName { get; init; } = a.bd.zo();

	public string LastName { get; init; } = a.bd.zo();

	public string UserName { get; init; } = a.bd.zo();

	public string FullName { get; init; } = a.bd.zo();

	public string Initials { get; init; } = a.bd.zo();

	public string Suffix { get; init; } = a.bd.zo();

	public string LEDESClassificationCode { get; init; } = a.bd.zo();

	public string ReportingCategory { get; init; } = a.bd.zo();

	public string Phone { get; init; } = a.bd.zo();

	public string Email { get; init; } = a.bd.zo();

	public string DefaultRate { get; init; } = a.bd.zo();

	public string RateGroup { get; init; } = a.bd.zo();

	/// <summary>
	/// Only the status field has a different default from the other fields.
	/// </summary>
	public string ActiveStatus { get; init; } = a.bd.arl();

	/// <summary>
	/// Debugger view shows only the email.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email);
	}
}
