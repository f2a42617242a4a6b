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
	/// This task finds documents in 'DocumentFileVersion.csv' which reference a specific DocumentCategory which does not exist in 'DocumentCategory.csv'.<br/>
	/// NOTE: DocumentCategory section must be the LAST section in the agent.  All other sections must be added before that.<br/>
	/// </summary>
	internal class MissingDocumentCategoryAgent : UMEC.Agents.Agent<string, UMA.Include_Any>
	{
		public required UMA.Include_DocumentCategory Include_DocumentCategory { protected get; init; }
		public required Include_DocumentFileVersionCsv_FullPath VersionsCsv { protected get; init; }
		public required Include_DocumentCategoryCsv_FullPath DocumentCategoryCsv { protected get; init; }

		public required DocumentFileVersionCsvCache_ByDocumentCategoryId Cache { protected get; init; }
		public required DocumentCategoryCsvCache_ByDocumentCategoryId Existing { protected get; init; }

		/// <summary>
		/// Input is a category id that versions reference but the category export lacks. With no
		/// real data, it fills the id, code, subject and description.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, UMA.QueryExtractorInputContext InputContext)
		{
			// When categories are disabled, nothing is yielded for this id, so no placeholder is
			// created.
			if (Include_DocumentCategory.IsEnabled())
			{
				// The warning names both CSV sources so the placeholder records where the gap was
				// found.
				var synthDetails = GetSynthDetails(VersionsCsv, DocumentCategoryCsv);
				var packet = new UMS.Frame<UMS.DocumentCategoryPacket>()
				{
					Comment = UMS.FrameComments.Warning(synthDetails),
					Original = {
						Id = Input,
						ReferenceCode = Input,
						Subject = Input,
						Description = Input,
					}
				}.Create();
				yield return packet;
			}
		}

		protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
		{
			// Only keys absent from the category export are kept, and blank ids are dropped,
			// giving one item per key. For example, if versions reference categories A, B and an
			// empty value and only A exists, B alone is produced.
			return Cache.ByIds.Where(x => !Existing.ByIds.Contains(x.Key))
				.Select(x => x.Key)
				.WhereIsNotBlank()
				.ToList() // so we have a stable non-enumarated list instead of enumerating a complex IEnumerable as part of the join!
				.ToAsyncEnumerable();
		}
	}

}
