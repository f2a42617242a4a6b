// Stands in for DbfDataReader.DbfDbConnectionStringBuilder (DbfDataReader, not served): the keys the
// tree reads and writes, kept in the built string.
using System.Data.Common;

namespace DbfDataReader;

/// <summary>
/// Builds and parses the connection string of a folder of DBF files. A key that is absent reads as
/// empty; a null value removes its key.
/// </summary>
public sealed class DbfDbConnectionStringBuilder : DbConnectionStringBuilder
{
	public DbfDbConnectionStringBuilder()
	{
	}

	public DbfDbConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	/// <summary>The folder that holds the DBF files.</summary>
	public string Folder { get => GetString("Folder"); set => SetValue("Folder", value); }

	/// <summary>The name of the text encoding the files are read with.</summary>
	public string Encoding { get => GetString("Encoding"); set => SetValue("Encoding", value); }

	private string GetString(string Keyword) =>
		TryGetValue(Keyword, out var Value) ? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) ?? "" : "";

	private void SetValue(string Keyword, object? Value)
	{
		if (Value is null)
		{
			Remove(Keyword);
		}
		else
		{
			this[Keyword] = Value;
		}
	}
}
