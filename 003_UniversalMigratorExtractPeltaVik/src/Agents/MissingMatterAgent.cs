using CsvHelper;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using UME = UniversalMigrator.Extract;
using UMA = UniversalMigrator.Agents;
using UMS = UniversalMigrator.Storage;
using UMEC = UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
	/// <summary>
	/// This task finds documents 'DocumentFileVersion.csv' which references a specific Matter which does not exist in 'ClientMatter.csv'.<br/>
	/// NOTE: ClientMatter section must come AFTER all other sections which use it since it creates a new entity that they reference.
	/// </summary>
	internal class MissingMatterAgent : UMEC.Agents.Agent<Tuple<string, string>, UMA.Include_Any>
	{
		public required UMA.Include_Matter Include_Matter { protected get; init; }
		public required Include_DocumentFileVersionCsv_FullPath VersionsCsv { protected get; init; }
		public required Include_ClientMatterCsv_FullPath ClientMatterCsv { protected get; init; }

		public required DocumentFileVersionCsvCache_ByMatterId Cache { protected get; init; }
		public required ClientMatterCsvCache_ByMatterId Existing { protected get; init; }

		/// <summary>
		/// Item1 is the contact id and Item2 the missing matter id. The matter id fills every
		/// identifying field, and the client contact is set by id only.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(Tuple<string, string> Input, UMA.QueryExtractorInputContext InputContext)
		{
			// When matters are disabled, nothing is yielded for this item, so no placeholder
			// matter is created.
			if (Include_Matter.IsEnabled())
			{
				// The warning names both CSV sources so the placeholder records where the gap was
				// found.
				var synthDetails = GetSynthDetails(VersionsCsv, ClientMatterCsv);
				var packet = new UMS.Frame<UMS.MatterPacket>()
				{
					Comment = UMS.FrameComments.Warning(synthDetails),
					Original = {
						Id = Input.Item2,
						ReferenceCode = Input.Item2,
						Subject = Input.Item2,
						Description = Input.Item2,
						ClientContact = { Id = Input.Item1 },
					}
				}.Create();
				yield return packet;
			}
		}

		protected override IAsyncEnumerable<Tuple<string, string>> GetItemsAsync(CancellationToken Token)
		{
			// Each missing matter id is paired with the contact id of the first version in its
			// group. The group's other versions do not affect which contact the placeholder gets.
			return Cache.ByIds.Where(x => !Existing.ByIds.Contains(x.Key))
				.Select(x => Tuple.Create(x.First().Document_ContactId, x.Key))
				.ToList() // so we have a stable non-enumerated list instead of enumerating a complex IEnumerable as part of the join!
				.ToAsyncEnumerable();
		}
	}

}
