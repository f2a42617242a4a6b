using System.Data.Common;
using System.Data.Odbc;
using FirebirdSql.Data.FirebirdClient;
using InterSystems.Data.CacheClient;
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;
using MySql.Data.MySqlClient;
using Npgsql;
using Oracle.ManagedDataAccess.Client;

namespace System.Data;

/// <summary>
/// One shared <see cref="QueryParser"/> per kind of legacy database.
/// </summary>
public static class QueryParsers
{
	public static QueryParser SqlServer { get; } = new DbQueryParser<SqlConnection>();

	public static QueryParser Sqlite { get; } = new DbQueryParser<SqliteConnection>();

	public static QueryParser MySql { get; } = new DbQueryParser<MySqlConnection>();

	public static QueryParser Npgsql { get; } = new DbQueryParser<NpgsqlConnection>();

	public static QueryParser Oracle { get; } = new DbQueryParser<OracleConnection>();

	public static QueryParser Firebird { get; } = new DbQueryParser<FbConnection>();

	public static QueryParser Odbc { get; } = new DbQueryParser<OdbcConnection>();

	public static QueryParser InterSystemsCache { get; } = new DbQueryParser<CacheConnection>();

	/// <summary>Access (Jet/ACE) files: their ADO.NET provider is not in this repository.</summary>
	public static QueryParser Jet { get; } = new UnsupportedQueryParser("Access (Jet)");

	/// <summary>Advantage (ADT) tables: their ADO.NET provider is not in this repository.</summary>
	public static QueryParser Adt { get; } = new UnsupportedQueryParser("Advantage (ADT)");

	/// <summary>Pervasive PSQL: its ADO.NET provider is not in this repository.</summary>
	public static QueryParser Pervasive { get; } = new UnsupportedQueryParser("Pervasive PSQL");

	/// <summary>Folders of CSV files: their ADO.NET provider is not in this repository.</summary>
	public static QueryParser Csv { get; } = new UnsupportedQueryParser("CSV");

	/// <summary>Folders of DBF files: their ADO.NET provider is not in this repository.</summary>
	public static QueryParser Dbf { get; } = new UnsupportedQueryParser("DBF");

	/// <summary>Folders of TPS files: their ADO.NET provider is not in this repository.</summary>
	public static QueryParser Tps { get; } = new UnsupportedQueryParser("TPS");

	/// <summary>
	/// A parser for a kind of database whose ADO.NET provider is not available: every connection
	/// attempt throws <see cref="NotSupportedException"/>.
	/// </summary>
	private sealed class UnsupportedQueryParser(string Name) : QueryParser
	{
		public override Task<DbConnection> ConnectAsync(string ConnectionString, CancellationToken Token = default)
			=> throw new NotSupportedException($"The {Name} database provider is not available.");
	}
}
