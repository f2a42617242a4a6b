/*
 * Declares a member-less join option record over NotePacket, MatterPacket and NotePacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_MatterNote : JoinPacketEngineOption<NotePacket, MatterPacket, NotePacket>;
