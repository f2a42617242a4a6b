namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// Unknown is first, so an unset or default value reads as Unknown.
/// </summary>
public enum EventCategoryJsonCustomFieldDefinitionFormat
{
    /// <summary>
    /// Default Value, not Found.
    /// </summary>
    Unknown,
    Text,
    String,
    Choices_One,
    Choices_Many,
    Select,
    Phone_Number,
}
