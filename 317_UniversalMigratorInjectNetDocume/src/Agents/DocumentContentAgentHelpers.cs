/*
 * Turns a folder path into an immutable array by passing a one-element list, holding
 * FolderNames.SplitFolderName's result, through FileSystem.SafeFilePath.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal static class DocumentContentAgentHelpers
{
	public static ImmutableArray<string>GetFolderName(DocumentContentAgentOptions Options,string FolderPath)
	{
		var names = new List<string>();
		names.Add(FolderNames.SplitFolderName(FolderPath));
		return FileSystem.SafeFilePath(names).ToList().ToImmutableArray();
	}
}
