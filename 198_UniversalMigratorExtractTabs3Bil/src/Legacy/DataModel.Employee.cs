using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Represents a row in the Tabs3Billing Employees table.
/// </summary>
record Employee : LegacyRecord<Int64>
{
	/// <summary>
	/// Gets a unique identifier for the employee
	/// </summary>
	public required Int64 Empl { get; init; }

	/// <summary>
	/// Gets the username by which to identify the employee;
	/// for example, perform a Windows Login for the user.
	/// </summary>
	public required String UserName { get; init; }

	/// <summary>
	/// Gets the human-readable nane by which to identify the employee.
	/// </summary>
	public required String Name { get; init; }

	/// <summary>
	/// Gets the value by which to identify the employee in a
	/// space-limited location.
	/// </summary>
	public required String Initials { get; init; }

	/// <summary>
	/// Gets <c>true</c> if the employee can be he may currently
	/// select for operations; otherwise, <c>false</c> if he
	/// may only be selected for accounting records (from before
	/// his termination) and for historically valid OAuth login
	/// attempts.
	/// </summary>
	public required Boolean IsActive { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Debugger display shows the employee's name and marks the entry enabled or disabled from
		// IsActive.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name)
			.Status.IsEnabled(this.IsActive);
	}

	/// <summary>
	/// Maps one tblEmployee row to an Employee. UserName, Name and Initials are read with
	/// RequiredValue set, and Id and Empl are both read from the employee column.
	/// </summary>
	private static Employee Parser(DataReaderParserContext Context)
	{
		// IsActive is read from the Act column, so a row whose Act value is true comes out
		// active, and one whose Act value is false comes out inactive.
		return new()
		{
			Id = Context.TryParseLong("Empl"),
			Empl = Context.TryParseLong("EMPL"),
			UserName = Context.TryParseString("UserName", RequiredValue: true),
			Name = Context.TryParseString("Name", RequiredValue: true),
			Initials = Context.TryParseString("Initials", RequiredValue: true),
			IsActive = Context.TryParseBool("Act"),
		};
	}

	/// <summary>
	/// Returns an asynchronous sequence of employee
	/// </summary>
	/// <param name="ConnectionString">
	/// Gets the database-specific expression to use to log into
	/// the database.
	/// </param>
	/// <param name="ConnectionType">
	/// Gets the dialect of database used.
	/// </param>
	/// <param name="Token">
	/// Gets a value through which to abort the method.
	/// </param>
	/// <returns>
	/// An instance of <see cref="IAsyncEnumerable{Employee}"/>
	/// describing the employees; otherwise <c>null</c> to
	/// abort the method.
	/// </returns>
	public static IAsyncEnumerable<Employee> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Rows whose UserName starts with '~' are left out of the result. The leading '~' is a
		// literal character in the LIKE pattern, and '%' matches the rest of the name.
		String SQL = $"SELECT * FROM tblEmployee WITH (NOLOCK) WHERE NOT (UserName LIKE '~%');";
		// LegacyParser.ListAsync runs the query and hands each row to Parser, so changes to column
		// names must be made in Parser and the query together.
		return LegacyParser.ListAsync<Employee>(
			ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
