/*
 * Builds a communication's cache path: the Communication_Files folder, then folders derived from
 * the id, then the id with the cache extension.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal static class AgentExtensions
{
	public static string GetCommunicationCachePath(
		this Include_DocumentContent_CachePath Include_DocumentContent_CachePath, string Id)
	=>
		Include_DocumentContent_CachePath.JoinPath(
			[
				Constants.NET.Communication_Files,
				..DocumentContentPacket.FolderizeId(Id),
				$"{Id}{DocumentContentPacket.CACHE_EXTENSION}"
			]);
}
