/*
 * Shared base for the BelroDex extract agents: items are streamed straight from the legacy
 * database by element type, and subclasses build prefixed packet Ids with the static helpers
 * below.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BelroDex.Legacy;





namespace UniversalMigrator.Extract.BelroDex.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	public required LegacyDatabase LegacyDb { protected get; init; }

	/// <summary>
	/// Enumeration is deferred to LegacyDb.ListAsync for TData, and the cancellation token is
	/// passed through to it.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}

	protected static string EntityTypeId(long? EntityType)
	{
		// The doubled braces leave a literal {0} placeholder in the format string handed to
		// Frame.PrefixId.
		return Frame.PrefixId($"User-ENTITY-TYPE-{{0}}", EntityType);
	}

	protected static string ContactTypeId(long? EntityType)
	{
		return Frame.PrefixId($"User-CONTACT-TYPE-{{0}}", EntityType);
	}
	
	protected static string ContactCategoryId(long? EntityType)
	{
		return Frame.PrefixId($"User-CONTACT-CATEGORY-{{0}}", EntityType);
	}
}
