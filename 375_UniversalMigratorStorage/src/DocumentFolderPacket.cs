/*
 * A folder entry is a document content record that is valid only when it names an actual folder
 * below the root.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;

using static System.StringExtensions_NullAndEmpty;
namespace UniversalMigrator.Storage
{
	public class DocumentFolderPacket : DocumentContentPacket
	{
		/// <summary>
		/// Rejects a blank path and the root name that FolderNames builds from no parts.
		/// </summary>
		public override bool IsValid()
		=> base.IsValid()
		&& Folder.RelativePath.IsNotBlank()
		&& Folder.RelativePath != FolderNames.EmptyFolderName
		;
	}
}
