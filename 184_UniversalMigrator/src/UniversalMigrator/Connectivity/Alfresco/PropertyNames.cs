namespace UniversalMigrator.Connectivity.Alfresco;

public static class PropertyNames
{
    #region Properties
    /// <summary>
    /// Gets the cm:HomeFolder.
    /// </summary>
    public static string CM_HomeFolder { get; } = "CM:HomeFolder";

    /// <summary>
    /// Gets the cm:UserName.
    /// </summary>
    public static string CM_UserName { get; } = "CM:UserName";
    #endregion
}
