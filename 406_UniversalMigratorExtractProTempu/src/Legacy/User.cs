/*
 * Reads every row of the legacy Users table into immutable User records. ListAsync hands a plain
 * SELECT and the static Parser to LegacyParser.ListAsync, which applies Parser to each row and
 * maps the u_-prefixed columns onto the properties. A small extension class adds reading of Unix
 * second timestamps as UTC DateTime values.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

using UniversalMigrator.Storage;

#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor

// ReSharper disable InconsistentNaming

namespace UniversalMigrator.Extract.ProTempus.Legacy;



internal record User : LegacyRecord<long>
{
	public required string Status { get; init; }
	public required string UserName { get; init; }
	public required string Password { get; init; }
	public required string FullName { get; init; }
	public required string Initials { get; init; }
	public required string Title { get; init; }
	public required string Email { get; init; }
	/// <summary>
	/// Extends the base debugger display with the full name as data, the email as postfix and the
	/// status; the user name, initials, title and password are not added here.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName)
			.Postfix.Add(this.Email)
			.Status.Add(Status);
	}
	/// <summary>
	/// Maps one reader row, so the column names used here must match the Users table; the id is
	/// read as a long for the record's key.
	/// </summary>
	static User Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("u_id"),
			Status = Context.TryParseString("u_status", true),
			UserName = Context.TryParseString("u_username", true),
			Password = Context.TryParseString("u_password", true),
			FullName = Context.TryParseString("u_name", true),
			Initials = Context.TryParseString("u_inits", true),
			Title = Context.TryParseString("u_title", true),
			Email = Context.TryParseString("u_email", true)
		};
	}

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No filter or ordering is applied, so every user row comes back in whatever order the
		// database returns it.
		var Sql = """
			SELECT * FROM Users
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}



static class __DataReaderExtensions
{
	public static DateTime TryParseTimeStampToDateTime(this DataReaderParserContext This, string Column)
	{
		// Treats the column as whole seconds since the Unix epoch; for example, 90 gives a UTC
		// time 90 seconds past it. Values outside the range DateTimeOffset supports make
		// FromUnixTimeSeconds throw.
		return DateTimeOffset.FromUnixTimeSeconds(This.TryParseLong(Column)).UtcDateTime;
	}

	/// <inheritdoc cref="TryParseTimeStampToDateTime(DataReaderParserContext, string)"/>
	public static DateTime TryParseTimeStampToDateTime(this DataReaderParserContext This, int Column)
	{
		// Same conversion, but the column is picked by ordinal instead of by name.
		return DateTimeOffset.FromUnixTimeSeconds(This.TryParseLong(Column)).UtcDateTime;
	}
}
