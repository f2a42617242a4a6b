namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     A single record for an Yapp sub-page item add-in in Yapp to a site.
/// </summary>
/// <remarks>
///     <para>
///         Additional properties may be added which are not being read by this connectivity adapter.
///     </para>
/// </remarks>
public record SubPageJsonAttributes : DynamicJsonAttributes;
