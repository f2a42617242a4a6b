/*
 * Folder record that adds an init-only Root flag to the shared file-system entry data.
 */
using System;

namespace CYNOVIA.Clio.Entities.Json
{
	public partial record FolderJson : FileSystemEntryJson<FolderJson>
	{
		public Boolean Root
		{
			get => rh;
			init => rh = value;
		}
		Boolean rh;
	}
}
