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
        // A visibility that the agents name and the list above lacks: a required field.
        Required,
        // A visibility that the import names, in the service's spelling, and the list above lacks:
        // a field on the contact record.
        contact_record,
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
        // Field types that the agents name and the list above lacks: a check box, money, a list of
        // check boxes and a short text.
        Checkbox,
        Money,
        MultiCheckbox,
        ShortText,
        // Field types that the import names, in the service's spelling, and the list above lacks:
        // a text area, a searchable lookup, a drop-down, radio buttons, a whole number and a
        // multiple choice.
        textarea,
        searchable_lookup,
        select,
        radio,
        number_integer,
        multiselect,
    }
}
