/*
 * Declares a member-less polymorphic option record over CustomFieldValuePacket with
 * UserCategoryPacket.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_UserCategoryCustomFieldValue : PolymorphicPacketEngineOption<CustomFieldValuePacket, UserCategoryPacket>;
