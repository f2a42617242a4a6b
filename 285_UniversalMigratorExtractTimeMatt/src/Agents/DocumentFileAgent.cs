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

		/// <summary>
		/// Each enabled include yields its own packet; with both disabled the document produces
		/// nothing.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
		{
			// The agent was written against another shape of the document row and the document
			// packets (a stipulated description, an abstract, backup and publishing details on a
			// legacy member); the build's row and packets carry the file, its parent, its category,
			// its dates and its content, and these are what it hands on.
			var Id = Input.Id;
			// The document's category is the first of its codes that names a document category; a
			// document with no such code leaves the category empty rather than pointing at a
			// missing category.
			var CategoryId = Input.Code.IsDefaultOrEmpty
				? null
				: Input.Code.FirstOrDefault(x => x.IsNotBlank() && Categories.ById.ContainsKey(x));

			// The same calculated name is used for the file and its version, so the two packets
			// always agree.
			var FileName = f.CalcuatedInputDocumentName(Input);
			var Name = Path.GetFileNameWithoutExtension(FileName);
			var Extension = Path.GetExtension(FileName).TrimStart('.');
			if (Name.IsBlank())
			{
				Name = Input.Description.IsNotBlank() ? Input.Description : s.NA;
			}

			// A document filed under a matter goes under that matter, otherwise under its contact.
			var Parent = Input.MatterId.IsNotBlank()
				? PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket)
				: PolymorphicIds.FromContact(Input.ContactId);

			var CreatedBy = UserName_to_Id(Input.Created_By_User_UserName ?? "");
			var Date = Input.Date_Local.WithTimeZone(TargetTimeZone.Value);

			if (Include_DocumentFile.IsEnabled())
			{
				yield return new Frame<DocumentFilePacket>
				{
					Original =
					{
						Id = Id,
						ReferenceCode = Id,
						File = { Name = Name, Extension = Extension },
						Parent = Parent,
						DocumentCategory = { Id = CategoryId ?? "" },
						Date = Date,
						Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(CreatedBy) },
						Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
					},
				}.Create();
			}

			if (Include_DocumentFileVersion_Latest.IsEnabled())
			{
				// The version shares the document's Id, so there is exactly one version per file;
				// its content is the stored path with a leading ampersand read as the document
				// root of the preferences.
				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = Id,
						DocumentFile = { Id = Id },
						File = { Name = Name, Extension = Extension },
						Content = { FromPath = Input.ContentPath.IsNotBlank() ? Input.ExpandFullPath(Preferences.DocumentRoot) : "" },
						Date = Date,
						Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(CreatedBy) },
						Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
					},
				}.Create();
			}
		}
	}
}
