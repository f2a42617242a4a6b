/*
 * Declares a member-less option record typed over NotePacket alone, without a join.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_UnmappedNote : PacketEngineOption<NotePacket>;
