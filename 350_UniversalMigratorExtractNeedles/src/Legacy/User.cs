/*
 * Reads staff members from the legacy database as User records. ListAsync passes the static Parser
 * together with NV.User.User.SQL to LegacyParser.ListAsync and returns the asynchronous stream it
 * gives back. Parser builds one record from a reader context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using NV = UniversalMigrator.Extract.Needles.Legacy.NV;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// One staff member, keyed by the staff code that the other rows name.
/// </summary>
internal record User : LegacyRecord<string>
{
	public required string? FullName { get; init; }
	public required string? Email { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullName);

	/// <summary>
	/// Id, FullName and Email all go through TryParseString with the same true argument. The id is
	/// then forced non-null with the ! operator. IsActive is read through TryParseBoolYN instead.
	/// </summary>
	static User Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(NV.User.User.Id, true)!,
		FullName = Context.TryParseString(NV.User.User.FullName, true),
		Email = Context.TryParseString(NV.User.User.Email, true),
		IsActive = Context.TryParseBoolYN(NV.User.User.IsActive),
	};

	/// <summary>
	/// Token defaults to none, so a caller that omits it cannot cancel the listing.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, NV.User.User.SQL, Token);
}
