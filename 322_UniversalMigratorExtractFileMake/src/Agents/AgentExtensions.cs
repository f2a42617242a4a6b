/*
 * Lets a frame take its audit fields from a source record in fluent style by handing both to the
 * resolver's WithMeta.
 */
using UniversalMigrator.Extract.FileMakerPro.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
	static class AgentExtensions
	{
		static public Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, AuditRecord Source, MetaResolver Resolver) 
			where TPacket : Packet, new()
		{
			return Resolver.WithMeta(This, Source);
		}
	}
}
