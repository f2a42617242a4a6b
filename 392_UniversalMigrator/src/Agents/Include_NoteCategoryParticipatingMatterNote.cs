/*
 * Declares a member-less option record over NoteCategoryParticipatingEntityPacket, so only its
 * record type distinguishes it.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_NoteCategoryParticipatingMatterNote : PacketEngineOption<NoteCategoryParticipatingEntityPacket>;
