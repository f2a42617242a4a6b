namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Unknown is declared first, so any unset visibility defaults to it rather than to Default.
    /// </summary>
    public enum CustomFieldDefinitionJsonVisibility
    {
        Unknown,
        Default,
        Hidden,
        Starred,
    }
    /// <summary>
    /// Multi_Picklist keeps its underscore; a member name that differs from the incoming text would
    /// no longer match it.
    /// </summary>
    public enum CustomFieldDefinitionJsonFieldType
    {
        Unknown,
        Currency,
        Integer,
        Boolean,
        Text,
        String,
        Date,
        DateTime,
        Time,
        List,
        Multi_Picklist,
        Lookup,
    }
}
