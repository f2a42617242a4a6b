// Stands in for TpsParser.Data.TpsConnectionStringBuilder (TpsParser, not served): the key the tree
// reads and writes, kept in the built string.
using System.Data.Common;

namespace TpsParser.Data;

/// <summary>
/// Builds and parses the connection string of a folder of TPS files. An absent Folder reads as
/// empty; a null value removes the key.
/// </summary>
public sealed class TpsConnectionStringBuilder : DbConnectionStringBuilder
{
	public TpsConnectionStringBuilder()
	{
	}

	public TpsConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	/// <summary>The folder that holds the TPS files.</summary>
	public string Folder
	{
		get => TryGetValue("Folder", out var Value) ? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) ?? "" : "";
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
