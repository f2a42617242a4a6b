/*
 * Expands each legacy document file into up to four frames: a document, a document version, a
 * document note and a version note, each behind its own include switch. All four share the file's
 * id, and the version and note frames point their Document.Id at it. The document's category text
 * comes from two injected caches, assignments by document id and categories by category id, which
 * GetDocumentCategories combines.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents
{
	internal class DocumentFileAgent : Agent<DocumentFile, UniversalMigrator.Agents.Include_Any>
	{
		public required UniversalMigrator.Agents.Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required UniversalMigrator.Agents.Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
		public required UniversalMigrator.Agents.Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
		public required UniversalMigrator.Agents.Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
		public required DocumentCategoryCache DocumentCategories { protected get; init; }
		public required DocumentCategoryAssignmentCache_ByDocumentId DocumentCategoryAssignments { protected get; init; }
		/// <summary>
		/// Resolves each assignment of the document to its category and skips assignments whose
		/// category is not in the cache. Keying the dictionary by category id drops duplicates, and
		/// the result is sorted by that id. For example, assignments to categories 7, 3 and 7 give
		/// [3, 7].
		/// </summary>
		public List<DocumentCategory> GetDocumentCategories(long? DocumentId)
		{
			Dictionary<long, DocumentCategory> Ids = [];
			foreach (DocumentCategoryAssignment DocumentCategoryAssignment in DocumentCategoryAssignments.ByIds.TryGetValue(DocumentId))
			{
				DocumentCategory? DocumentCategory = DocumentCategories.ById.TryGetValue(DocumentCategoryAssignment.DocumentCategory_Id);
				if (DocumentCategory is not null)
					Ids[DocumentCategory.Id] = DocumentCategory;
			}
			return [.. Ids.OrderBy(x => x.Key).Select(x => x.Value)];
		}
		protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			// When all four switches are off, the item ends before any cache lookup or
			// serialization is done.
			if (!Include_DocumentFile && (!Include_DocumentFileVersion && !Include_DocumentFileNote && !Include_DocumentFileVersionNote))
				yield break;
			PacketStatus Status;
			// The same Id is used for every frame below, which is how the version and note frames
			// refer to the document frame.
			string Id = $"{Input.Id}";
			{
				// Subjects of the sorted categories are joined with "¤", after null subjects are
				// dropped. For example, categories 3 "Invoices" and 7 "Contracts" give
				// "Invoices¤Contracts".
				string CategoriesSubject = GetDocumentCategories(Input.Id).Select(x => x.Subject).NotNull().JoinOrNull("¤");
				// A Download_Checker_Id of 0 is treated as no verifier. Any other value becomes a
				// vault user id with the "Q:" prefix, so 42 becomes "Q:42".
				if(Include_DocumentFile)
					yield return new Frame<DocumentPacket>
					{
						Original =
						{
							Id = Id,
							Path = Input.Actual_Name,
							Category =
							{
								Content = CategoriesSubject
							},
							Verified =
							{
								At = Input.Download_Check_Date,
								By = PolymorphicIds.FromOptional<VaultUserPacket>(Input.Download_Checker_Id == 0 ? null : $"Q:{Input.Download_Checker_Id}")
							},
							Created =
							{
								At = Input.Running_Timestamp,
								By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Created_By_Employee_ReferenceCode))
							}
						}
					}.Create();
			}
			{
				// Class is computed before the version switch is checked. This means a File_Type
				// outside 0 to 4 throws whenever this block is reached, after any DocumentPacket
				// has already been yielded.
				string Class = Input.File_Type switch
				{
					0 => nameof(DocumentFileVersionClass.Document),
					1 => nameof(DocumentFileVersionClass.UserModifedSpreadSheet),
					2 => nameof(DocumentFileVersionClass.SourceControlCheckedOutFile),
					3 => nameof(DocumentFileVersionClass.DocumentAttachment),
					4 => nameof(DocumentFileVersionClass.Other),
					_ => throw Input.File_Type.UnexpectedValue()
				};
				// The MIME type is derived only from the extension of Actual_Name, for example
				// ".pdf" from "report.pdf".
				string Type = System.IO.Path.GetExtension(Input.Actual_Name).AsMimeType();
				if(Include_DocumentFileVersion)
					yield return new Frame<DocumentVersionPacket>
					{
						Original =
						{
							Id = Id,
							Document =
							{
								Id = Id
							},
							Class = Class,
							Type = Type
						},
						Source =
						{
							Content = SerializeToString(Input)
						}
					}.CreateIfValid();
			}
			{
				if(Include_DocumentFileNote)
					yield return new Frame<DocumentNotePacket>
					{
						Original =
						{
							Id = Id,
							Subject = Input.Subject,
							Document =
							{
								Id = Id
							}
						},
						Source =
						{
							Content = SerializeToString(Input)
						}
					}.CreateIfValid();
			}
			{
				// The version note carries only the id, the document link and the serialized
				// input, without a subject.
				if(Include_DocumentFileVersionNote)
					yield return new Frame<DocumentVersionNotePacket>
					{
						Original =
						{
							Id = Id,
							Document =
							{
								Id = Id
							}
						},
						Source =
						{
							Content = SerializeToString(Input)
						}
					}.CreateIfValid();
			}
			yield break;
		}
	}
}
