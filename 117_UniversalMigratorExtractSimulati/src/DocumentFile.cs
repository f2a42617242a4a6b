#nullable enable

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// Creation of a law matter document.
	/// </summary>
	public class DocumentFile
	{
        /// <summary>
        /// Backing field for Category. It stays null in a copy made through the copying
        /// constructor, so the copy then takes the category of its source.
        /// </summary>
        private readonly DocumentCategory _category;

		public required string Name { get; init; }

		private string _extension = string.Empty;

		public required string Extension
		{
			get { return _extension; }
			init { _extension = value; }
		}

		/// <remarks>
		/// It is the professional's decision to use any extension
		/// including that which would have been the default associated with the file type.
		/// </remarks>
		public void SaveAs(string extension)
		{
			_extension = extension;
		}

		public required DocumentFolder Folder { get; init; }

		public DocumentFile? CopiedFrom { get; private init; }

		public required DocumentCategory Category
		{
			// A copy that has no category of its own reads the source's category. The
			// null-forgiving operator assumes that every instance lacking a category is such a
			// copy.
			get { return _category ?? CopiedFrom!.Category; }
			init { _category = value; }
		}

		public string AsWritten { get; init; } = string.Empty;

		public List<DocumentVersion> Versions { get; } = new List<DocumentVersion>();

		public DocumentFile()
		{
		}

		/// <summary>
		/// This constructor counts as setting the required members, yet it sets only CopiedFrom.
		/// Category then resolves through the source, while Original stays unset and reading it
		/// throws.
		/// </summary>
		[SetsRequiredMembers]
		internal DocumentFile(DocumentFile copiedFrom)
		{
			CopiedFrom = copiedFrom;
		}

		/// <remarks>
		/// These properties are here to save the hassle of re-writing all the lines
		/// where <c>Versions[0]</c> is used into <c>Original</c> and requires <c>?.</c>
		/// everywhere that s not possible anymore.
		/// </remarks>
		public required DocumentVersion Original
		{
			get { return Versions[0]; }
			// Inserting at index 0 keeps the original as Versions[0], even if versions were added
			// before init ran.
			init { Versions.Insert(0, value); }
		}

		public DateTime CreatedOn => Original.CreatedOn;

		public int? DaysBeforeHandover { get; init; }

		/// <summary>
		/// A copy reports the recorded date of its source. An original reports its creation date
		/// moved back by DaysBeforeHandover, or by zero days when that is null. For example, a
		/// document created on the 20th with a handover of 5 days is recorded on the 15th.
		/// </summary>
		public DateTime RecordedOn
		{
			get
			{
				DocumentFile? copiedFrom = CopiedFrom;
				if (copiedFrom == null)
				{
					DateTime createdOn = CreatedOn;
					return createdOn.AddDays(-DaysBeforeHandover.GetValueOrDefault());
				}
				else
				{
					return copiedFrom.RecordedOn;
				}
			}
		}

		public DocumentFile? FinalForm { get; private set; }

		public bool IsAttachment { get; init; }

		/// <summary>
		/// A new version makes any final form stale, so the final form is taken out of its folder
		/// and detached first. Version numbers start at 1 and keep counting from the current list
		/// size, so the first added version after the original is 2.
		/// </summary>
		public void AddVersion(string description, Person author, CalendarEvent work)
		{
			if (FinalForm != null)
			{
				FinalForm.Folder.Documents.Remove(FinalForm);
				FinalForm = null;
			}
			Versions.Add(new DocumentVersion
			{
				Number = Versions.Count + 1,
				Description = description,
				Author = author,
				Work = work
			});
		}

		/// <summary>
		/// This only records the final form. Filing it into a folder is the caller's job, and
		/// AddVersion will remove it from that folder later.
		/// </summary>
		public void AttachFinalForm(DocumentFile final)
		{
			FinalForm = final;
		}
	}
}
