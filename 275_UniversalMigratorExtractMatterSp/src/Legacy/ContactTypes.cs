/*
 * Fixed one-letter codes for the person and company contact kinds, exposed as read-only static
 * properties.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Versions;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal static class ContactTypes
{
    public static string Person { get; } = "p";
    public static string Company { get; } = "c";
}
