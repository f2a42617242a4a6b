// Stands in for EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder (EntityFrameworkCore.Jet,
// not served here): the keys the tree reads and writes, kept in the built string.
using System.Data.Common;

namespace EntityFrameworkCore.Jet.Data;

/// <summary>
/// Builds and parses an Access (Jet/ACE) connection string for the ODBC or OLE DB driver. A key
/// that is absent reads as empty; a null value removes its key.
/// </summary>
public sealed class JetConnectionStringBuilder : DbConnectionStringBuilder
{
	public JetConnectionStringBuilder()
	{
	}

	public JetConnectionStringBuilder(DataAccessProviderType DataAccessProviderType)
	{
		this.DataAccessProviderType = DataAccessProviderType;
	}

	/// <summary>The driver the connection goes through.</summary>
	public DataAccessProviderType DataAccessProviderType { get; }

	/// <summary>The database file.</summary>
	public string DataSource { get => GetString("Data Source"); set => SetValue("Data Source", value); }

	/// <summary>The OLE DB provider, e.g. "Microsoft.ACE.OLEDB.12.0".</summary>
	public string Provider { get => GetString("Provider"); set => SetValue("Provider", value); }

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
