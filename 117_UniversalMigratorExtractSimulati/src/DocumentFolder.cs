/*
 * A folder tree of documents with a computed path.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	public class DocumentFolder
	{
		public string Name { get; init; } = string.Empty;

		public DocumentFolder? Parent { get; init; }

		public List<DocumentFile> Documents { get; } = new List<DocumentFile>();

		public List<DocumentFolder> Folders { get; } = new List<DocumentFolder>();

		/// <summary>
		/// A parent with an empty name is left out, so the path starts at the first named ancestor
		/// and joins names with Jargon.Backwards.
		/// </summary>
		public string Path => Parent?.Name.Length > 0 ? Parent.Path + Jargon.Backwards + Name : Name;

		/// <summary>
		/// Depth first: this folder's documents come before those of each subfolder, in list order.
		/// </summary>
		public IEnumerable<DocumentFile> AllDocuments()
		{
			foreach (DocumentFile document in Documents)
			{
				yield return document;
			}
			foreach (DocumentFolder folder in Folders)
			{
				foreach (DocumentFile document in folder.AllDocuments())
				{
					yield return document;
				}
			}
		}
	}
}
