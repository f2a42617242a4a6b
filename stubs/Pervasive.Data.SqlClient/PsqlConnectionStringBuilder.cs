// Stands in for Pervasive.Data.SqlClient.PsqlConnectionStringBuilder (Pervasive PSQL ADO.NET
// provider, not served here): the keys the tree reads and writes, kept in the built string.
using System.Data.Common;

namespace Pervasive.Data.SqlClient;

/// <summary>
/// Builds and parses a PSQL connection string. A string key that is absent reads as empty; a
/// null value removes its key. A number key that is absent reads as the provider's default.
/// </summary>
public sealed class PsqlConnectionStringBuilder : DbConnectionStringBuilder
{
	public PsqlConnectionStringBuilder()
	{
	}

	public PsqlConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	public string Host { get => GetString("Host"); set => SetValue("Host", value); }

	public string DatabaseName { get => GetString("Database Name"); set => SetValue("Database Name", value); }

	public string UserID { get => GetString("User ID"); set => SetValue("User ID", value); }

	public string Password { get => GetString("Password"); set => SetValue("Password", value); }

	/// <summary>Seconds to wait for a connection; 15 when not set.</summary>
	public int ConnectionTimeout { get => GetInt32("Connection Timeout", 15); set => SetValue("Connection Timeout", value); }

	/// <summary>Seconds a command may run before it times out; 30 when not set.</summary>
	public int InitialCommandTimeout { get => GetInt32("Initial Command Timeout", 30); set => SetValue("Initial Command Timeout", value); }

	/// <summary>Most connections the pool holds; 100 when not set.</summary>
	public int MaxPoolSize { get => GetInt32("Max Pool Size", 100); set => SetValue("Max Pool Size", value); }

	private string GetString(string Keyword) =>
		TryGetValue(Keyword, out var Value) ? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) ?? "" : "";

	private int GetInt32(string Keyword, int Default) =>
		TryGetValue(Keyword, out var Value) ? Convert.ToInt32(Value, System.Globalization.CultureInfo.InvariantCulture) : Default;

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
