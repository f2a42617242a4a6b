// Stands in for InterSystems.Data.CacheClient.CacheConnection (InterSystems Caché ADO.NET provider,
// not served). The provider's wire protocol is not here, so opening a connection fails.
using System.Data;
using System.Data.Common;

namespace InterSystems.Data.CacheClient;

public sealed class CacheConnection : DbConnection
{
	[System.Diagnostics.CodeAnalysis.AllowNull]
	public override string ConnectionString { get; set; } = "";

	public override string Database => new CacheConnectionStringBuilder(ConnectionString).Namespace;

	public override string DataSource => new CacheConnectionStringBuilder(ConnectionString).Server;

	public override string ServerVersion => "";

	public override ConnectionState State => ConnectionState.Closed;

	/// <summary>
	/// Always throws, unlike the real provider, which connects to the Caché server; State stays
	/// Closed and Close has nothing to do.
	/// </summary>
	public override void Open() => throw new NotSupportedException("The InterSystems Caché ADO.NET provider is not part of this build.");

	public override void Close()
	{
	}

	public override void ChangeDatabase(string databaseName) => throw new NotSupportedException("The InterSystems Caché ADO.NET provider is not part of this build.");

	protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException("The InterSystems Caché ADO.NET provider is not part of this build.");

	protected override DbCommand CreateDbCommand() => throw new NotSupportedException("The InterSystems Caché ADO.NET provider is not part of this build.");
}
