/*
 * Declares a member-less option record over NotePacket, CalendarEntryPacket and NotePacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_CalendarEntryNote : JoinPacketEngineOption<NotePacket, CalendarEntryPacket, NotePacket>;
