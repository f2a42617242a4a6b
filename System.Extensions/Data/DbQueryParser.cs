using System.Data.Common;

namespace System.Data;

/// <summary>
/// A <see cref="QueryParser"/> for an ADO.NET provider whose connection is made from its
/// connection string.
/// </summary>
public class DbQueryParser<TConnection> : QueryParser where TConnection : DbConnection, new()
{
	public override async Task<DbConnection> ConnectAsync(string ConnectionString, CancellationToken Token = default)
	{
		var Connection = new TConnection { ConnectionString = ConnectionString };
		await Connection.OpenAsync(Token).DefaultAwait();
		return Connection;
	}
}
