using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>Custom field definition kind</para>
/// </summary>
internal static class CustomFieldDefinitionKinds {
    /// <summary>
    ///     <para>Transforms database value to regular kind.</para>
    /// </summary>
    public static CustomFieldDefinitionKind Parse(long? Input) => CustomFieldDefinitionKind.Unknown;
}
