/*
 * Empty JSON record for an Aura request context, adding no members.
 */
using System.Text.Json;

#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraRequestContextJson : JsonRecord
{
}
