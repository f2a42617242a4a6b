/*
 * Normalizes source ids for the derived agents. An id that resolves to Keys.None becomes the
 * t.jc() value, and any other id goes through Frame.PrefixId, so each Get...Id wrapper differs
 * only in the prefix it supplies.
 */
using a;
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

/// <summary>
/// Base for the Galnonix extractor agents, with shared helpers for serializing records and building
/// prefixed ids.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
where TOptions : class
{
	protected static String Serialize<T>(T Content)
		=> System.Text.Json.ConfiguredJsonSerializers.Default.Serialize(Content);

	protected static String GetId(String? Input)
	{
		// The Coalesce result, not the raw input, is what gets compared to Keys.None and returned.
		var Result = Input.Coalesce();

		if (Result == UniversalMigrator.Connectivity.Galnonix.Keys.None)
			Result = t.jc();

		return Result;
	}

	protected static String GetId(String Prefix, String? Id)
	{
		// An id matching Keys.None is replaced by t.jc() rather than being prefixed.
		var Result = Id.Coalesce();

		if (Result == UniversalMigrator.Connectivity.Galnonix.Keys.None)
			Result = t.jc();

		else
			Result = Frame.PrefixId(Prefix, Id);

		return Result;
	}

	protected static String GetTagId(String? Id)
		=> GetId(t.jd(), Id);

	protected static String GetContactId(String? Id)
		=> GetId(t.je(), Id);

	protected static String GetRoleId(String? Id)
		=> GetId(t.jf(), Id);

	protected static String GetUserId(String? Id)
		=> GetId(t.jg(), Id);

	protected static String GetGroupId(String? Id)
		=> GetId(t.jh(), Id);

	protected static String GetBankAccountId(String? Id)
		=> GetId(t.ji(), Id);

	protected static String GetPostingReferenceId(String? Id)
		=> GetId(t.jj(), Id);

	protected static PacketStatus GetPacketStatus(Int64? Status)
	{
		return PacketStatus.Active;
	}
}
