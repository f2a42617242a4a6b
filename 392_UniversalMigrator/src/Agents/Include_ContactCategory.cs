/*
 * Declares a member-less option record typed over ContactCategoryPacket alone.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_ContactCategory : PacketEngineOption<ContactCategoryPacket>;
