/*
 * Declares a member-less join option record over OfficeParticipatingEntityPacket, OfficePacket and
 * ContactPacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_OfficeParticipatingContact : JoinPacketEngineOption<OfficeParticipatingEntityPacket, OfficePacket, ContactPacket>;
