// Stands in for InterSystems.Data.CacheClient.CacheConnectionStringBuilder (InterSystems Caché
// ADO.NET provider, not served here): the keys the tree reads and writes, kept in the built string.
using System.Data.Common;

namespace InterSystems.Data.CacheClient;

/// <summary>
/// Builds and parses a Caché connection string. A string key that is absent reads as empty; a
/// null value removes its key. An absent Connection Timeout reads as 30 seconds.
/// </summary>
public sealed class CacheConnectionStringBuilder : DbConnectionStringBuilder
{
	public CacheConnectionStringBuilder()
	{
	}

	public CacheConnectionStringBuilder(string ConnectionString)
	{
		this.ConnectionString = ConnectionString;
	}

	public string Server { get => GetString("Server"); set => SetValue("Server", value); }

	public string Namespace { get => GetString("Namespace"); set => SetValue("Namespace", value); }

	public string User { get => GetString("User ID"); set => SetValue("User ID", value); }

	public string Password { get => GetString("Password"); set => SetValue("Password", value); }

	/// <summary>Seconds to wait for a connection; 30 when not set.</summary>
	public int ConnectionTimeout { get => GetInt32("Connection Timeout", 30); set => SetValue("Connection Timeout", value); }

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
