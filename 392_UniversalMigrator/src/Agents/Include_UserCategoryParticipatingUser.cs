/*
 * Declares a member-less join option record over UserCategoryParticipatingEntityPacket,
 * UserCategoryPacket and UserPacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_UserCategoryParticipatingUser : JoinPacketEngineOption<UserCategoryParticipatingEntityPacket, UserCategoryPacket, UserPacket>;
