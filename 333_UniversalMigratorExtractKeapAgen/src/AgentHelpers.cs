/*
 * Serializes any value through the default configured serializer, so every agent that calls it
 * shares the same settings.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents;

internal static class AgentHelpers
{
    public static String Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);
}
