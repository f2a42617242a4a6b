// Stands in for AdtDataReader.AdtDbConnectionStringBuilder (AdtDataReader, not served): the key the
// tree reads and writes, kept in the built string.
using System.Data.Common;

namespace AdtDataReader;

/// <summary>
/// Builds and parses the connection string of a folder of Advantage (ADT) tables. A key that is
/// absent reads as empty; a null value removes its key.
/// </summary>
public sealed class AdtDbConnectionStringBuilder : DbConnectionStringBuilder
{
	public AdtDbConnectionStringBuilder()
	{
	}

	public AdtDbConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	/// <summary>The folder that holds the ADT tables.</summary>
	public string Folder { get => GetString("Folder"); set => SetValue("Folder", value); }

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
