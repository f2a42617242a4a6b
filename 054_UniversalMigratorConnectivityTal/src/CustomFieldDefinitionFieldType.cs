namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Values are explicit and contiguous from 0 to 37, so numeric codes read from stored data map
/// directly; changing or reusing a number would misread existing fields.
/// </summary>
public enum CustomFieldDefinitionFieldType
{
    /// <summary>
    /// Zero is the default for an unset enum value.
    /// </summary>
    Unknown = 0,
    Number = 1,
    Money = 2,
    TextLine = 3,
    Date = 4,
    Boolean = 5,
    TextArea = 6,
    Person = 7,
    Document = 8,
    PickItem = 9,
    SubSectionHeader = 10,
    DocumentList = 11,
    DocumentGeneration = 12,
    Decimal = 13,
    Percent = 14,
    Deadline = 15,
    TextArea_Large = 16,
    IncidentDate = 17,
    CaseNumber = 18,
    ActionButton = 19,
    Instructions = 20,
    Url = 21,
    UrlList = 22,
    TextLineList = 23,
    PersonList = 24,
    PickItemList = 25,
    Matter = 26,
    MatterList = 27,
    DocumentGenerationList = 28,
    CalculatedNumber = 29,
    CalculatedMoney = 30,
    CalculatedDecimal = 31,
    CalculatedPercentage = 32,
    ReportFusion = 33,
    ReportFusionList = 34,
    OutlawTemplate = 35,
    CheckBox = 36,
    Comments = 37
}
