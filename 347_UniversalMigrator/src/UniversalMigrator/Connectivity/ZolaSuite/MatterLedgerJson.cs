/*
 * Records for a matter's bank account list; MatterLedgerEndpoint sets MatterId after
 * deserialization.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record MatterLedgerBankAccountListJson
	: JsonRecord
	{
	public Int64 MatterId { get; init; }
	/// <summary>
	/// MatterLedgerEndpoint stamps an empty record but leaves this null, so callers must handle
	/// null.
	/// </summary>
	public ImmutableArray <MatterLedgerBankAccountListJsonAccount>? Accounts { get; init; }
	}
public record MatterLedgerBankAccountListJsonAccount
	: JsonRecord <long>
	{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Name);
	}
