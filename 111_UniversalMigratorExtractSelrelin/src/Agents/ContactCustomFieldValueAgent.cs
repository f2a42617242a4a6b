/*
 * Turns each cached legacy contact into up to six custom field values: birth date, ethnicity,
 * gender, native language, marital status and social security number. Birth date and SSN pass
 * their text straight through as the value, while the four picklist fields are first mapped to a
 * definition value id. Each value is built in any case but yielded only when its source text is
 * not blank, so a contact with none of these fields filled yields nothing.
 */
namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class ContactCustomFieldValueAgent
    : Agent<Legacy.Contact, Include_ContactCustomFieldValue>
{
    /// <summary>
    /// Set once at construction and read by GetItemsAsync as the only source of contacts.
    /// </summary>
    public required Legacy.ContactCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Contact Input, QueryExtractorInputContext InputContext)
    {
        // Passed to every DefinitionValueId lookup below, so all four picklist ids resolve against
        // the contact packet table.
        var _DbTable = MigrationDbContextTables.ContactPacket;

        // Interpolating a null Birth_Date gives an empty string, so a missing date fails the blank
        // check below and is skipped.
        var _Birth_Date = $"{Input.Birth_Date}";
        var _Birth_Date_Value = CustomFieldHelpers.ContactCustomFieldValue(Input, CustomFieldDefinitionPacketNames.Birth_Date,
            _Birth_Date, false, false);

        if (_Birth_Date.IsNotBlank())
        {
            yield return _Birth_Date_Value;
        }

        // A null id becomes empty so the lookup always gets a string; the later blank check tests
        // this raw id, not the looked-up value id.
        var _EthnicityId = Input.EthnicityId ?? "";
        var _Etnicity_ValueId = CustomFieldHelpers.DefinitionValueId(CustomFieldDefinitionPacketNames.Ethnicity,
            _DbTable,
            _EthnicityId);
        var _Ethnicity_Value = CustomFieldHelpers.ContactCustomFieldValue(Input, CustomFieldDefinitionPacketNames.Ethnicity,
            _Etnicity_ValueId, true, false);

        if (_EthnicityId.IsNotBlank())
        {
            yield return _Ethnicity_Value;
        }

        var _GenderId = Input.GenderId ?? "";
        var _Gender_ValueId =
            CustomFieldHelpers.DefinitionValueId(CustomFieldDefinitionPacketNames.Gender, _DbTable,
                _GenderId);
        var _Gender_Value = CustomFieldHelpers.ContactCustomFieldValue(Input, CustomFieldDefinitionPacketNames.Gender,
            _Gender_ValueId, true, false);

        if (_GenderId.IsNotBlank())
        {
            yield return _Gender_Value;
        }

        var _LanguageId = Input.LanguageId ?? "";
        var _Language_ValueId = CustomFieldHelpers.DefinitionValueId(
            CustomFieldDefinitionPacketNames.Language_Native, _DbTable, _LanguageId);
        var _Language_Value = CustomFieldHelpers.ContactCustomFieldValue(Input,
            CustomFieldDefinitionPacketNames.Language_Native, _Language_ValueId, true, false);

        if (_LanguageId.IsNotBlank())
        {
            yield return _Language_Value;
        }

        var _MaritalId = Input.MaritalId ?? "";
        var _Marital_ValueId =
            CustomFieldHelpers.DefinitionValueId(CustomFieldDefinitionPacketNames.Marriage_Status, _DbTable,
                _MaritalId);
        var _Marital_Value = CustomFieldHelpers.ContactCustomFieldValue(Input,
            CustomFieldDefinitionPacketNames.Marriage_Status, _Marital_ValueId, true, false);

        if (_MaritalId.IsNotBlank())
        {
            yield return _Marital_Value;
        }

        // Unlike the picklist fields, the SSN text is used as the value itself, with no definition
        // lookup.
        string _SSN_Field_ValueId = Input.SSN ?? "";
        var _SSN_Value = CustomFieldHelpers.ContactCustomFieldValue(Input,
            CustomFieldDefinitionPacketNames.SocialSecurityNumber, _SSN_Field_ValueId, false, false);

        if (_SSN_Field_ValueId.IsNotBlank())
        {
            yield return _SSN_Value;
        }
    }

    /// <summary>
    /// Contacts are streamed straight from the injected cache.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.Contact> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
