/*
 * Turns one row of a legacy child-database listing into a record. Parser reads the text columns
 * and decrypts the two connection-string columns with EsiSecurity's default key. The hand-written
 * ToString, PrintMembers, Equals and GetHashCode each handle LegacyRecord's part first, then the
 * four strings.
 */
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

record ChildDatabase : LegacyRecord<long>
{
	public required string Name { get; init; }
	public required string Server_ConnectionString { get; init; }
	public required string Database { get; init; }
	public required string Database_ConnectionString { get; init; }

	/// <summary>
	/// Adds Name to whatever display data the base builder already holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
	.Data.Add(Name);

	/// <summary>
	/// Decrypt throws on text that is not Base64 or does not decrypt under the default key, and
	/// that exception leaves Parser, so no partly filled record comes back.
	/// </summary>
	public static ChildDatabase Parser(DataReaderParserContext Context)
	{
		var ConnectionString = Context.TryParseString("CONNECTION_STRING", throwOnEmpty: true);
		var Database = Context.TryParseString("DATABASE_NAME", throwOnEmpty: true);
		// The SERVER_ALIAS column holds the encrypted server connection string that fills
		// Server_ConnectionString below.
		var ServerConnectionString = Context.TryParseString("SERVER_ALIAS", throwOnEmpty: true);

		return new()
		{
			Id = Context.TryParseLong("REFERENCE_CODE"),
			Name = Context.TryParseString("DATABASE_DESC", throwOnEmpty: true),
			Database = Database,
			Database_ConnectionString = EsiSecurity.Decrypt(ConnectionString),
			Server_ConnectionString = EsiSecurity.Decrypt(ServerConnectionString),
		};
	}

	public override string ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(ChildDatabase));
		Builder.Append(" {");

		// PrintMembers here always returns true, so the text ends with a space before the brace,
		// as in "ChildDatabase { …, Name = Main, … }".
		if (PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma goes before Name only when the base wrote members of its own.
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append(nameof(Name));
		builder.Append(" = ");
		builder.Append(Name);

		builder.Append(", ");
		builder.Append(nameof(Server_ConnectionString));
		builder.Append(" = ");
		builder.Append(Server_ConnectionString);

		builder.Append(", ");
		builder.Append(nameof(Database));
		builder.Append(" = ");
		builder.Append(Database);

		builder.Append(", ");
		builder.Append(nameof(Database_ConnectionString));
		builder.Append(" = ");
		builder.Append(Database_ConnectionString);

		return true;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so the result is true for the same reference, or else for
	/// base equality with all four strings equal.
	/// </summary>
	public virtual bool Equals(ChildDatabase? other) => ReferenceEquals(this, other) || base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(Name, other.Name)
		&& EqualityComparer<string>.Default.Equals(Server_ConnectionString, other.Server_ConnectionString)
		&& EqualityComparer<string>.Default.Equals(Database, other.Database)
		&& EqualityComparer<string>.Default.Equals(Database_ConnectionString, other.Database_ConnectionString);

	/// <summary>
	/// Each step multiplies the running hash by -1521134295 and adds the next field's hash; in C#'s
	/// default unchecked context the overflow wraps instead of throwing.
	/// </summary>
	public override int GetHashCode() => (((((base.GetHashCode() * -1521134295)
		+ EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295)
		+ EqualityComparer<string>.Default.GetHashCode(Server_ConnectionString)) * -1521134295
		+ EqualityComparer<string>.Default.GetHashCode(Database)) * -1521134295
		+ EqualityComparer<string>.Default.GetHashCode(Database_ConnectionString);
}
