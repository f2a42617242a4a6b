/*
 * Reads the usersettings table into Preference records of name, value and class, which
 * PreferenceExtensions then searches by name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record Preference : LegacyRecord
{
	public required string Name { get; init; }
	public required string Value { get; init; }
	public required string Class { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.AddExpression(Value, Name);

	private static Preference Parser(DataReaderParserContext Context) =>
		new Preference
		{
			Name = Context.TryParseString(Text.User_Setting(Columns.Variable)) ?? string.Empty,
			Value = Context.TryParseString(Text.User_Setting(Columns.Value)) ?? string.Empty,
			Class = Context.TryParseString(Text.User_Setting(Columns.Class)) ?? string.Empty
		};

	/// <summary>
	/// Each alias is built by the same Text.User_Setting call that Parser reads by, which keeps the
	/// SQL and parser names in step. Parser stores any null column as an empty string.
	/// </summary>
	public static IAsyncEnumerable<Preference> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken()) =>
		LegacyParser.ListAsync<Preference>(ConnectionString, ConnectionType, Parser,
			$"""
			 SELECT variable AS {Text.User_Setting(Columns.Variable)}, value AS {Text.User_Setting(Columns.Value)}, class AS {Text.User_Setting(Columns.Class)}
			 FROM usersettings
			""", Token);
}
