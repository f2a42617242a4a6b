/*
 * Declares a member-less join option record over NotePacket, CustomObjectInstancePacket and
 * NotePacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_CustomObjectInstanceNote : JoinPacketEngineOption<NotePacket, CustomObjectInstancePacket, NotePacket>;
