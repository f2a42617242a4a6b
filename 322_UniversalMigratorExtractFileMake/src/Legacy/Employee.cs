/*
 * Maps rows of the Employees table into Employee records. ListAsync passes a SELECT * query and
 * Parser to the shared overload, and Parser reads each field by column ordinal, so the ordinals
 * must follow the Employees column order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record Employee : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string Position { get; init; }
	public required DateOnly? Hired_At { get; init; }
	public required DateOnly? Terminated_At { get; init; }
	public required string ContactId { get; init; }
	public required string CompanyId { get; init; }
	public required string Notes { get; init; }

	/// <summary>
	/// Adds nothing to the base debugger text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Ordinal 26 is skipped between the termination date and ContactId. The hire and termination
	/// dates are nullable DateOnly values, while ContactId and CompanyId stay as strings.
	/// </summary>
	static Employee Parser(DataReaderParserContext Context)
	{
		return new Employee
		{
			Id = Context.Id(3),
			Created_At = Context.Created_At(4),
			Updated_At = Context.Updated_At(6),
			Created_By = Context.Created_By(9),
			Updated_By = Context.Updated_By(10),
			IsActive = Context.IsActive(11),
			Position = Context.TryParseString(23, true),
			Hired_At = Context.TryParseDateOnly(24).OldIsNull(),
			Terminated_At = Context.TryParseDateOnly(25).OldIsNull(),
			ContactId = Context.TryParseString(27, true),
			CompanyId = Context.TryParseString(28, true),
			Notes = Context.Notes(41),
		};
	}

	public static IAsyncEnumerable<Employee> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var Command = "SELECT * FROM Employees";

		return ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
	}
}
