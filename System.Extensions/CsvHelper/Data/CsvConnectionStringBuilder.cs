using System.Data.Common;
using System.Globalization;

namespace CsvHelper.Data;

/// <summary>
/// The project's own connection string for a folder of CSV files, kept in the CsvHelper namespace.
/// An absent Folder reads as empty; a null value removes the key.
/// </summary>
public sealed class CsvConnectionStringBuilder : DbConnectionStringBuilder
{
	public CsvConnectionStringBuilder()
	{
	}

	public CsvConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	/// <summary>
	/// The folder that holds the CSV files.
	/// </summary>
	public string Folder
	{
		get => TryGetValue("Folder", out var Value) ? Convert.ToString(Value, CultureInfo.InvariantCulture) ?? "" : "";
		set
		{
			if (value is null)
			{
				Remove("Folder");
			}
			else
			{
				this["Folder"] = value;
			}
		}
	}
}
