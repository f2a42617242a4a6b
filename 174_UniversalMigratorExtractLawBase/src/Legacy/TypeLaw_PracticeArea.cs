using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// Practice area type from LawBase database.
/// Represents an area of law practice.
/// </summary>
internal record TypeLaw_PracticeArea : LegacyRecord<long>
{
	private readonly string name;

	public string Name
	{
		get
		{
			return name;
		}
		init
		{
			name = value;
		}
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}

	/// <summary>
	/// Parses a <see cref="TypeLaw_PracticeArea"/> from the data reader.
	/// </summary>
	private static TypeLaw_PracticeArea Parser(DataReaderParserContext Context)
	{
		// Id and Name are read from the columns of the same name. Renaming either property changes
		// the column that is looked up.
		return new TypeLaw_PracticeArea
		{
			Id   = Context.TryParseLong(nameof(Id)),
			Name = Context.TryParseString(nameof(Name), true)
		};
	}

	/// <summary>
	/// Enumerates all records from TypeLaw_PracticeArea table.
	/// </summary>
	public static IAsyncEnumerable<TypeLaw_PracticeArea> ListAsync(
		string                ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken     Token = default)
	{
		const string query = "SELECT * FROM TypeLaw_PracticeArea";
		// The cast picks the DataReaderParserFactory delegate type for the Parser method group.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<TypeLaw_PracticeArea, DataReaderParserContext>)Parser, query, Token);
	}

	/// <summary>
	/// name stays null unless Name is set in an initializer.
	/// </summary>
	public TypeLaw_PracticeArea()
	{
		name = null!;
	}
}
