// The SQL table and column library that the user, sign-in, user category and expense type queries are
// written in. Its table, alias and column names are texts that are not in this repository: each gives
// its own name.
namespace Be.Vlaanderen.Basisregisters.BaseRegistries;

internal static class Sqlator
{
	/// <summary>
	/// A name in a statement, of one or more parts: as text each part is bracket-quoted and the parts
	/// are joined by dots ("[u].[id]"); as a string it is its last part bare, the name under which a
	/// reader gives the column.
	/// </summary>
	internal class Identifier(params string[] Parts)
	{
		internal string[] Parts { get; } = Parts;

		public override string ToString() => string.Join(".", Parts.Select(x => $"[{x.Replace("]", "]]")}]"));

		public static implicit operator string(Identifier This) => This.Parts[^1];
	}

	/// <summary>
	/// A column of a table; qualified, it is named with its table's name in front.
	/// </summary>
	internal sealed class Column(Table Table, string Name) : Identifier(Name)
	{
		public Identifier Qualified => new(Table.Parts[0], Name);
	}

	/// <summary>
	/// A table, and the columns that the queries name.
	/// </summary>
	internal abstract class Table(string Name) : Identifier(Name)
	{
		protected Column Named(string Column) => new(this, Column);

		public Column __RowId => Named(nameof(__RowId));
	}

	/// <summary>
	/// The name that a query gives a table in its FROM clause, and its columns under that name.
	/// </summary>
	internal sealed class Alias(string Name) : Identifier(Name)
	{
		public Identifier id => new(Parts[0], nameof(id));

		public Identifier userid => new(Parts[0], nameof(userid));
	}

	public static Alias u { get; } = new(nameof(u));

	public static Alias s { get; } = new(nameof(s));

	public static Alias tbr { get; } = new(nameof(tbr));

	/// <summary>
	/// The text of a statement whose names have been filled in: its layout is kept, and the blank
	/// lines and white space around it are dropped.
	/// </summary>
	internal static class Statement
	{
		public static string Format(string Sql) => Sql.Trim();
	}

	internal static class Tables
	{
		public static ClockUser TBLClockUser { get; } = new();

		public static ClockSignIn TBLClockSignIn { get; } = new();

		public static RemotesUserCategory TBLRemotesUserCategory { get; } = new();

		public static RemotesTypeOfExpense TBLRemotesTypeOfExpense { get; } = new();

		internal sealed class ClockUser() : Table(nameof(TBLClockUser))
		{
			public Column Id => Named(nameof(Id));
			public Column Active => Named(nameof(Active));
			public Column AltEmployeeNumber => Named(nameof(AltEmployeeNumber));
			public Column CreatedBy => Named(nameof(CreatedBy));
			public Column DateCreated => Named(nameof(DateCreated));
			public Column DateLastModified => Named(nameof(DateLastModified));
			public Column DepartmentId => Named(nameof(DepartmentId));
			public Column EmployeeTypeId => Named(nameof(EmployeeTypeId));
			public Column FirstName => Named(nameof(FirstName));
			public Column FullName => Named(nameof(FullName));
			public Column Initials => Named(nameof(Initials));
			public Column LastModifiedBy => Named(nameof(LastModifiedBy));
			public Column LastName => Named(nameof(LastName));
			public Column MiddleName => Named(nameof(MiddleName));
			public Column OfficeId => Named(nameof(OfficeId));
			public Column Prefix => Named(nameof(Prefix));
			public Column Suffix => Named(nameof(Suffix));
			public Column WorkIdNumber => Named(nameof(WorkIdNumber));
		}

		internal sealed class ClockSignIn() : Table(nameof(TBLClockSignIn))
		{
			public Column Id => Named(nameof(Id));
			public Column Password => Named(nameof(Password));
			public Column SignInName => Named(nameof(SignInName));
			public Column UserId => Named(nameof(UserId));
		}

		internal sealed class RemotesUserCategory() : Table(nameof(TBLRemotesUserCategory))
		{
			public Column Id => Named(nameof(Id));
			public Column Created => Named(nameof(Created));
			public Column Name => Named(nameof(Name));
			public Column Reference_Code => Named(nameof(Reference_Code));
		}

		internal sealed class RemotesTypeOfExpense() : Table(nameof(TBLRemotesTypeOfExpense))
		{
			public Column Active => Named(nameof(Active));
			public Column Code => Named(nameof(Code));
			public Column CreatedBy => Named(nameof(CreatedBy));
			public Column DateCreated => Named(nameof(DateCreated));
			public Column DateLastModified => Named(nameof(DateLastModified));
			public Column Description => Named(nameof(Description));
			public Column LastModifiedBy => Named(nameof(LastModifiedBy));
			public Column MarkupPerc => Named(nameof(MarkupPerc));
		}
	}

	/// <summary>
	/// The stored procedures; the queries name none of them.
	/// </summary>
	internal static class StoredProcedures
	{
	}
}
