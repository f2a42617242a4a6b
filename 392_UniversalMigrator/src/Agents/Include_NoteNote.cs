/*
 * Declares a member-less join option record passing NotePacket as all three arguments.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_NoteNote : JoinPacketEngineOption<NotePacket, NotePacket, NotePacket>;
