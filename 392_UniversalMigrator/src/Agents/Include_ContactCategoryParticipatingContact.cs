/*
 * Declares a member-less join option record over ContactCategoryParticipatingEntityPacket,
 * ContactCategoryPacket and ContactPacket type arguments.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_ContactCategoryParticipatingContact : JoinPacketEngineOption<ContactCategoryParticipatingEntityPacket, ContactCategoryPacket, ContactPacket>;
