/*
 * Fixes twelve custom string slots and twelve custom number slots, matching the arrays in Contact.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class CustomFieldCounts
{
    public static int CustomStrings { get; } = 12;

    public static int CustomLongs { get; } = 12;
}
