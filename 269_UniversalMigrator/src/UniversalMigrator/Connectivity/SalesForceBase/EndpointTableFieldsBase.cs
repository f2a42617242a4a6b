namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// Extra detail beside the base field type; zero means none applies.
/// </summary>
public enum FieldJsonExtraTypeInfo
{
    Unknown          = 0,
    PlainTextArea    = 1,
    RichTextArea     = 2,
    Image            = 3,
    ImageUrl         = 4,
    Null             = 5,
    ExternalLookup   = 6,
    IndirectLookup   = 7,
    PersonName       = 8,
    SwitchablePersonName = 9
}

/// <summary>
/// Field type categories; zero is the fallback for an unrecognised type. Numeric values must stay
/// stable where they are stored or compared.
/// </summary>
public enum FieldJsonType
{
    Unknown          = 0,
    Address          = 1,
    AnyType          = 2,
    Base64           = 3,
    Boolean          = 4,
    ComboBox         = 5,
    Currency         = 6,
    Date             = 7,
    DateTime         = 8,
    Double           = 9,
    Email            = 10,
    EncryptedString  = 11,
    Id               = 12,
    Int              = 13,
    Location         = 14,
    MultiPickList    = 15,
    Percent          = 16,
    Phone            = 17,
    PickList         = 18,
    Reference        = 19,
    String           = 20,
    Time             = 21,
    TextArea         = 22,
    Url              = 23,
    // Kinds the custom-field readers name; the describe answer gives neither, so they are never
    // read (the converter gives Unknown for a name the enum does not have).
    Html             = 24,
    Number           = 25,
}
