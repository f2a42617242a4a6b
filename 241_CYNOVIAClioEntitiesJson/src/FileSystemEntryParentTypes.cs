/*
 * Maps an entity object to its numeric id and its parent kind for file-system entries. TryDetect
 * matches four record types and returns null for anything else. Detect wraps TryDetect and throws
 * InvalidOperationException when nothing matches.
 */
using System;

namespace CYNOVIA.Clio.Entities.Json
{
	public static class FileSystemEntryParentTypes
	{
		public static ( Int64 Id, FileSystemEntryParentType Type ) Detect( Object Input )
		{
			if( TryDetect( Input ) is (Int64 Id, FileSystemEntryParentType Type) Detected)
			{
				return Detected;
			}
			throw new InvalidOperationException( "Unable to determine type" );
		}

		public static ( Int64 Id, FileSystemEntryParentType Type )? TryDetect( Object Input )
		{
			switch( Input )
			{
				case ContactJson{ Id: var ContactId }:
				{
					return (ContactId, FileSystemEntryParentType.Contact);
				}
				case MatterJson{ Id: var MatterId }:
				{
					return (MatterId, FileSystemEntryParentType.Matter);
				}
				case FolderJson{ Id: var FolderId }:
				{
					return (FolderId, FileSystemEntryParentType.Folder);
				}
				case DocumentJson{ Id: var DocumentId }:
				{
					return (DocumentId, FileSystemEntryParentType.Document);
				}
			}
			// Null input also lands here, because property patterns never match null.
			return null;
		}
	}
}
