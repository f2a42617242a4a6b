/*
 * Shared top-level folders for matter documents, plus a factory for discovery response folders.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	public static class Folders
	{
		/// <summary>
		/// These are static instances, so every caller gets the same folder object and sees
		/// documents or subfolders added to it anywhere.
		/// </summary>
		public static DocumentFolder Intake { get; } = new DocumentFolder { Name = Jargon.Intake };

		public static DocumentFolder Engagement { get; } = new DocumentFolder { Name = Jargon.Engagement };

		public static DocumentFolder Correspondence { get; } = new DocumentFolder { Name = Jargon.Correspondence };

		public static DocumentFolder Email { get; } = new DocumentFolder { Name = Jargon.Email };

		public static DocumentFolder Client_Documents { get; } = new DocumentFolder { Name = Jargon.Client_Documents };

		public static DocumentFolder Work_Product { get; } = new DocumentFolder { Name = Jargon.Work_Product };

		public static DocumentFolder Pleadings { get; } = new DocumentFolder { Name = Jargon.Pleadings };

		public static DocumentFolder Discovery { get; } = new DocumentFolder { Name = Jargon.Discovery };

		public static DocumentFolder Agreements { get; } = new DocumentFolder { Name = Jargon.Agreements };

		public static DocumentFolder Orders { get; } = new DocumentFolder { Name = Jargon.Orders };

		public static DocumentFolder Instruments { get; } = new DocumentFolder { Name = Jargon.Instruments };

		public static DocumentFolder Billing { get; } = new DocumentFolder { Name = Jargon.Billing };

		/// <summary>
		/// Each call makes a new folder with Discovery as its parent but does not add it to
		/// Discovery.Folders, so AllDocuments on Discovery does not reach it. The name uses the
		/// request's AsWritten when that is non-empty, else its Name; a request named X with an
		/// empty AsWritten gives Response_To + X.
		/// </summary>
		public static DocumentFolder ResponsesTo(DocumentFile request)
		{
			return new DocumentFolder
			{
				Name = Jargon.Response_To + (request.AsWritten.Length > 0 ? request.AsWritten : request.Name),
				Parent = Discovery
			};
		}
    }
}
