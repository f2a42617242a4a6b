/*
 * Declares a member-less join option record over NotePacket, ContactPacket and NotePacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_ContactNote : JoinPacketEngineOption<NotePacket, ContactPacket, NotePacket>;
