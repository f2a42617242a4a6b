namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     A single record for an Yapp image item add-in in Yapp to a site including in a gallery control.
/// </summary>
/// <remarks>
///     <para>
///         Additional properties may be added which are not being read by this connectivity adapter.
///     </para>
/// </remarks>
public record ImageJsonAttributes : DynamicJsonAttributes;
