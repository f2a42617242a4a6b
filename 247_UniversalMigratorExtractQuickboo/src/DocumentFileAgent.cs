/*
 * Declares an agent over AttachmentJson input with four include settings: document file, latest
 * file version, content cache path and version note.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Quickbooks;
using UniversalMigrator.Extract.Quickbooks.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents
{
	internal class DocumentFileAgent : Agent<AttachmentJson, Include_Any>
	{
		/// <summary>
		/// Required with init means whoever creates the agent must set each of these; protected get
		/// lets only this class and subclasses read them.
		/// </summary>
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
		public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
	}
}
