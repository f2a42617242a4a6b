/*
 * Converts each legacy document into up to two packets: a document file and its single latest
 * version. Each packet is emitted only when its own include switch is enabled. Both packets use
 * the document id, so the version refers back to its file through that shared id. The file's
 * category is resolved from the document's codes through the category cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extractor;
using UniversalMigrator.Storage;
using d = UniversalMigrator.Data;
using f = UniversalMigrator.Extract.TimeMatters.Legacy.StaticFormulas;
using s = Framework.Strings;

namespace UniversalMigrator.Extract.TimeMatters.Agents
{
	internal class DocumentFileAgent : Agent<Document, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile
		{
			protected get;
			init;
		}

		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
		{
			protected get;
			init;
		}

		public required PreferenceCache Preferences
		{
			protected get;
			init;
		}

		public required DocumentCategoryCache Categories
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
		{
			var Id = Input.Id;
			var IdValue = Id;
			var SubjectValue = Input.Stipulated_Description ?? s.NA;
			var SubjectNonEmptyValue = Input.Stipulated_Description ?? "Document";
			// A default (uninitialised) code array is treated as empty. Otherwise blank codes are
			// skipped and the first code found in the cache decides. For example, with codes [" ",
			// "X", "Y"] and only Y in ById, X maps to null and is dropped, so Y's category id is
			// used. If no code matches, the id is null.
			var CategoryId = (Input.Code.IsDefault ? [] : Input.Code).Where(x => x.IsNotBlank()).Select(x => Categories.ById.GetValueOrDefault(x)).FirstOrDefault(x => x is not null)?.Id;

			if (Include_DocumentFile.IsEnabled())
			{
				var frame = new Frame<DocumentFilePacket>();
				frame.Original.Id = Id;
				frame.Original.ReferenceCode = Id;
				frame.Original.FileName = f.CalcuatedInputDocumentName(Input);
				frame.Original.Subject = Input.Stipulated_Description;
				frame.Original.Description = Input.Abstract;
				frame.Original.PatentReferenceCode = Input.Client_ID;
				frame.Original.MatterReferenceCode = Input.Matter_ID;
				frame.Original.Backup.Number = Input.Backup_Number;
				frame.Original.Legacy.Owner = Input.Owner_Initials;
				frame.Original.Legacy.PublishedBy = Input.Published_By;
				frame.Original.Legacy.PublishedByPath = Input.Published_By_Path;
				frame.Original.Legacy.PublishedByTimestamp = Input.Published_By_Timestamp;

				// The same resolved id, which may be null, is set on both the category reference
				// and its original record.
				frame.Original.Category.Id = CategoryId;
				frame.Original.Category.Original.Id = CategoryId;

				yield return frame.Create();
			}

			if (Include_DocumentFileVersion_Latest.IsEnabled())
			{
				var frame = new Frame<DocumentFileVersionPacket>();
				frame.Original.Id = Id;
				frame.Original.DocumentFile.Id = Id;
				frame.Original.DocumentFile.Original.Id = Id;
				// Only the latest version is emitted, so it is always numbered 1 and marked
				// current.
				frame.Original.Number = 1;
				frame.Original.Current = true;
				// The name comes from the same formula as the file packet's name, so the file and
				// its version carry matching names.
				frame.Original.FileName = f.CalcuatedInputDocumentName(Input);

				yield return frame.Create();
			}
		}
	}
}
