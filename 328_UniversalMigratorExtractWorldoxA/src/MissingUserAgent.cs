/*
 * Builds placeholder user records for user keys that the two document caches reference but the
 * existing user cache lacks. GetItemsAsync merges the keys of both document caches, drops
 * duplicates, keys already in Existing and blank keys. ConvertItemAsync then turns each remaining
 * key into a single synthesized UserPacket frame.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
	internal class MissingUserAgent : Agent<String, MissingUserAgentOptions>
	{
		public required DocumentFileCsvCache_ByAuthor	Used1 { protected get; init; } = null!;
		public required DocumentFileCsvCache_ByTypist	Used2 { protected get; init; } = null!;

		public required UserCsvCache_ById	Existing { protected get; init; } = null!;

		protected override async IAsyncEnumerable<Object> ConvertItemAsync(String Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			var Out	= new Frame<UserPacket>();

			// The placeholder gets a warning comment and Deleted status, and only its id,
			// reference code and full name are filled, all from the raw key.
			Out.Comment	= FrameComments.Warning(MissingRecords.SynthesizedComment);

			Out.Original.Status	= PacketStatus.Deleted;
			// The id comes from the same GetUserId call that UserAgent uses on real user ids, so a
			// placeholder's id is derived the same way as a real user's.
			Out.Original.Id		= GetUserId(Input);

			Out.Original.ReferenceCode	= Input;
			Out.Original.FullName		= Input;

			yield return Out.Create();
		}

		protected override IAsyncEnumerable<String>	GetItemsAsync(CancellationToken Token)
		{
			var Users		= new[]{ Used1.ByIds.Select(x=> x.Key), Used2.ByIds.Select(x=> x.Key) };
			// The hash set keeps a key that appears in both caches only once, so at most one
			// placeholder is produced per key.
			var UserIds	= Users.SelectMany(x=> x).ToHashSet();

			// ToList runs the filter right away, so the caches are read once when GetItemsAsync is
			// called, not during enumeration.
			return UserIds.Where(x=> !Existing.ByIds.Contains(x) && x.IsNotBlank()).ToList().ToAsyncEnumerable();
		}
	}

	internal record MissingUserAgentOptions : AgentOptions
	{
		public MissingUserAgentOptions() {}

		public MissingUserAgentOptions(MigrationEngineOptions Options) : this()
		{
			Enabled	= Options.Include_MissingUser;
		}
	}
}
