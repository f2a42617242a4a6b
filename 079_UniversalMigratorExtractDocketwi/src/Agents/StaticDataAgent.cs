/*
 * Emits a fixed catalogue of custom-field definition packets for contacts and matters.
 * GetItemsAsync walks a hard-coded table of rows, each holding a status, parent table, prefix,
 * subject, description and kind, and turns each accepted row into a created
 * Frame<CustomFieldDefinitionPacket>. The first five rows are written out directly: four with Omit
 * status and one Ready. Every later row goes through CreateCustomFieldDefinition, which marks it
 * Ready, derives a subject from the prefix when none is given and defaults the description. A row
 * is emitted only when the contact or the matter include option, set through the two required init
 * properties, accepts its parent type. ConvertItemAsync hands each input back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Models;
using UniversalMigrator.Storage;
using R = UniversalMigrator.Extract.Docketwise.Resources.StaticData;
using C = UniversalMigrator.Extract.Docketwise.Models.Client;

namespace UniversalMigrator.Extract.Docketwise.Agents;

/// <summary>
/// Agent that reads from no external source: its items come from the literal table in
/// GetItemsAsync, and its conversion step is a pass-through. Both include options must be supplied
/// when the agent is constructed, because they are required members.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Option deciding whether contact-side definitions are wanted. Because it is required, an
    /// object initializer that leaves it out does not compile. The getter is protected, so only
    /// this class and derived classes can read it. GetItemsAsync casts it to PacketEngineOption and
    /// asks whether it includes a row's parent table.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Matter-side counterpart of the contact option, with the same required, init-only,
    /// protected-get shape. GetItemsAsync tests it on every row, not only matter rows, and combines
    /// it with the contact option using OR. As a result, a contact row is still emitted if this
    /// option alone reports the contact parent as included.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Pass-through conversion: each input object becomes the single item of the returned sequence,
    /// with no cast, copy or filtering. InputContext is never read, so the result does not depend
    /// on the query context. A caller receives exactly one output for every input, in the same
    /// order.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        // Yielding the input itself, not a copy, means any later change to the returned object is
        // also a change to the object that was passed in.
        yield return Input;
    }

    /// <summary>
    /// Builds one table row for GetItemsAsync, returning a tuple in the same shape as the
    /// hand-written rows so both kinds can sit in one array. Status is always Ready. A supplied
    /// subject is kept verbatim, while a blank one is derived from the prefix. A null description
    /// becomes R.Imported. Kind, ParentType and Prefix pass through untouched. For example, the
    /// AlienCardNumber row keeps its given subject AlienRegistrationNumber. The HasAbortion row, by
    /// contrast, passes a null subject, so its subject is built from C.HasAbortion by stripping the
    /// suffix and applying the replacement below.
    /// </summary>
    protected static (PacketStatus Status, string ParentType, string Prefix, string Subject, string Description, string Kind) CreateCustomFieldDefinition(string ParentType, string Prefix, string Subject, string Description, string Kind)
    {
        // Every row made by this helper is Ready. The only Omit rows in the table are the four
        // literal tuples at its head, which bypass this method.
        PacketStatus status = PacketStatus.Ready;
        // Derivation happens only for a blank subject. Rows that pass an explicit subject, such as
        // Birth_City, Gender or Occupation, skip the whole block, so neither the suffix strip nor
        // the replacement touches them.
        if (Subject.IsBlank())
        {
            // The ??= assignment replaces only null. A subject that is blank but not null, such as
            // whitespace, is kept as it is and carried into the suffix and replace steps. When the
            // subject is null, Prefix must be non-null, because the next lines call EndsWith and
            // Replace on the result.
            Subject ??= Prefix;
            // The suffix list holds one entry, R.CustomValue, so this loop runs exactly once per
            // call. Adding more entries would strip each matching suffix in array order. Each
            // check would then see the subject as already shortened by earlier entries.
            foreach (string NameSuffix in new[] { R.CustomValue })
            {
                // The match uses the invariant culture and ignores case, so a prefix ending in the
                // suffix with different letter case is still trimmed. The result does not depend
                // on the culture of the machine doing the migration.
                if (Subject.EndsWith(NameSuffix, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The current subject is copied into a local before slicing, and the slice
                    // result is then assigned back to Subject. Later suffix checks and the
                    // replacement therefore operate on the shortened text.
                    string SubjectValue = Subject;
                    // The length of the matched suffix is taken from the suffix as written, not
                    // from the matched text in the subject. The two are the same length only if
                    // ignoring case does not change a string's length under the invariant
                    // comparison. That holds for ordinary letters.
                    int NameSuffixLength = NameSuffix.Length;
                    // The range [..^n] keeps everything except the last n characters. For example,
                    // a 20-character subject with a 5-character suffix keeps characters 0 through
                    // 14, giving 15 characters. If the subject equals the suffix exactly, the
                    // result is an empty string.
                    Subject = SubjectValue[..^NameSuffixLength];
                }
            }
            // Every occurrence of R.TypeType is replaced with R.TypeCustomFieldNamePrefix,
            // ignoring case under the invariant culture. This runs after the suffix strip, so the
            // suffix is matched against the subject before any replacement text is inserted. An
            // occurrence that sat inside a stripped suffix is gone and is not replaced.
            Subject = Subject.Replace(R.TypeType, R.TypeCustomFieldNamePrefix, StringComparison.InvariantCultureIgnoreCase);
        }
        // Each call in GetItemsAsync passes null here, so each helper-built row carries R.Imported
        // as its description. Unlike the subject, the description only falls back on null. An
        // empty string would be kept.
        Description ??= R.Imported;
        // The field order is Status, ParentType, Prefix, Subject, Description, Kind. It must match
        // the tuple deconstructed in GetItemsAsync and the literal rows, or values would land in
        // the wrong positions.
        return (status, ParentType, Prefix, Subject, Description, Kind);
    }

    /// <summary>
    /// Produces the frames for the whole catalogue in one pass over the table. Output order follows
    /// row order: the Omit rows first, then Employer_Name, then the helper rows.
    /// [EnumeratorCancellation] lets a token supplied through WithCancellation on the returned
    /// sequence reach the Token parameter.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // The array initializer runs completely before the first element is examined. As a result,
        // every CreateCustomFieldDefinition call runs when enumeration starts, even if the caller
        // stops after one item or every row is later filtered out. Each row is deconstructed into
        // locals named like the frame fields they feed. The rows fall into three groups. The four
        // Omit rows pass explicit subjects and a null description. Employer_Name is a Ready row
        // whose prefix and subject are the same name. All later rows use ContactPacket as parent
        // and are built by the helper. Two rows share the subject
        // CustomFieldDefinitionPacketNames.Language_Native while passing different prefixes, so
        // they reach Frame.AggregateId as different pairs.
        foreach ((PacketStatus Status, string ParentType, string Prefix, string Subject, string Description, string Kind) in new[]
        {
            (PacketStatus.Omit, MigrationDbContextTables.ContactPacket, R.Type, R.CustomValueRequest, null, CustomFieldDefinitionPacketKind.TextLine),
            (PacketStatus.Omit, MigrationDbContextTables.ContactPacket, R.RelativeType, R.CustomValueRelative, null, CustomFieldDefinitionPacketKind.TextLine),
            (PacketStatus.Omit, MigrationDbContextTables.MatterPacket, R.Type, R.TypeCustomValueRequest, null, CustomFieldDefinitionPacketKind.TextLine),
            (PacketStatus.Omit, MigrationDbContextTables.MatterPacket, R.RelativeType, R.TypeCustomValueRelative, null, CustomFieldDefinitionPacketKind.TextLine),

            (PacketStatus.Ready, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketNames.Employer_Name, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HasAbortion, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HasAlienCard, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AlienCardCreatedAt, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AlienCardNumber, CustomFieldDefinitionPacketNames.AlienRegistrationNumber, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AlienCardExpireAt, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AlienCardReceiptNumber, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardBearer, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field009, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardExpireAt, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardNumber, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardCount, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.AuthorizationCardPublication, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HasBenefitsReceived, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedAmount, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedAmountIncome, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedAmountOther, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedIncome, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedMedical, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field020, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedMedicalType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedOther, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field023, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsReceivedOtherType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsListBearer, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsListNumberFormat, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field027, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field028, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field029, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field030, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field031, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field032, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field033, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field034, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field035, null, null, MigrationDbContextTables.ContactPacket),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field036, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsListNumberSSN, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.BenefitsListNumberType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field039, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field040, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field041, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field042, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field043, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field044, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field045, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field046, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.CertificateOfNaturalizationNumber, CustomFieldDefinitionPacketNames.CertificateOfNaturalizationNumber, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.CertificateOfNaturalizationNumber_Place, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.CertificateOfNaturalizationNumber_PlacePrevious, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.CertificateOfNaturalizationNumber_PriorNames, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_City, CustomFieldDefinitionPacketNames.Birth_City, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_Country, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_State, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field054, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field055, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field056, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field057, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field058, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_Date, CustomFieldDefinitionPacketNames.Birth_Date, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Death_Date, CustomFieldDefinitionPacketNames.Death_Date, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field061, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Death_IsDeceased, CustomFieldDefinitionPacketNames.Death_IsDeceased, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field063, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field064, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field065, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field066, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field067, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Divorce_Date, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Divorce_Number, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Divorce_City, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Divorce_State, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field072, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Divorce_Country, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field074, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field075, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field076, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field077, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Driver_License_IsSuspended, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field079, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field080, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field081, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field082, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field083, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field084, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field085, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field086, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field087, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field088, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.EyeColor, CustomFieldDefinitionPacketNames.EyeColor, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field090, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.EyeColor_IsBlue, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.EyeColor_IsBrown, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.EyeColor_IsGreen, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Gender, CustomFieldDefinitionPacketNames.Gender, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Gender_IsFemale, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Gender_IsMale, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Gender_IsOther, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor, CustomFieldDefinitionPacketNames.HairColor, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor_IsBlack, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor_IsBlond, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor_IsBrown, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor_IsGray, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field103, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field104, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HairColor_IsRed, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Education_Highest, CustomFieldDefinitionPacketNames.Education_Highest, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Height, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HeightFeet, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HeightInch, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field110, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field111, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field112, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field113, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Language_Native, CustomFieldDefinitionPacketNames.Language_Native, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field115, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Language_Native_FluentAt, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field117, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field118, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field119, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field120, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Marriage_Status, CustomFieldDefinitionPacketNames.Marriage_Status, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Marriage_Country, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Marriage_Date, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Marriage_Number, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Marriage_State, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketNames.Language_Native, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field127, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field128, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field129, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field130, null, null, CustomFieldDefinitionPacketKind.Money),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field131, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field132, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field133, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field134, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field135, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field136, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field137, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field138, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field139, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field140, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field141, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field142, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field143, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Occupation, CustomFieldDefinitionPacketNames.Occupation, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field145, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Passport_Place, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Passport_Region, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field148, CustomFieldDefinitionPacketNames.Language_Other, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field149, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field150, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field151, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field152, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Passport_ID, CustomFieldDefinitionPacketNames.Passport_Number, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field154, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field155, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field156, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Passport_ExpireAt, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field158, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Passport_ReceiptNumber, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PreviousCountry, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PriorNames, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Publication, null, null, CustomFieldDefinitionPacketKind.Number),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PublicationReceipt, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PublicationPlace, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PublicationPublished, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.PublicationType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field167, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field168, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field169, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field170, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field171, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field172, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field173, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Religion, CustomFieldDefinitionPacketNames.Religion, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.ReligionBaptism, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field176, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.ReligionBaptismPlace, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field178, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field179, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.ReligionBaptismState, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.ReligionBaptismNumber, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_Region, CustomFieldDefinitionPacketNames.Birth_Region, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Birth_Place, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field184, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, R.JobTitle, CustomFieldDefinitionPacketNames.Job_Title, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.HasSupportEvidence, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceStart, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceEnd, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceSalary, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceBasic, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceIncomeType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceOther, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceOtherType, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceOtherStart, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceOtherEnd, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field196, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field197, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field198, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.SupportEvidenceReceiptNumber, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field200, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field201, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field202, null, null, CustomFieldDefinitionPacketKind.TextLine),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field203, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field204, null, null, CustomFieldDefinitionPacketKind.CheckBox),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, C.Field205, null, null, CustomFieldDefinitionPacketKind.Date),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, R.PercentageHighest, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, R.PercentageBeneficiary, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, R.PercentageThreshold, null, null, CustomFieldDefinitionPacketKind.Integer),
            CreateCustomFieldDefinition(MigrationDbContextTables.ContactPacket, R.DetailSummary, null, null, CustomFieldDefinitionPacketKind.CheckBox),
        })
        {
            // Filter step: a row is emitted when either include option reports its ParentType as
            // included, so the two options act as a union, not a per-parent switch. For example,
            // if the contact option includes only ContactPacket and the matter option includes
            // nothing, the two contact Omit rows and all Ready rows are emitted, and the two
            // matter Omit rows are dropped. If neither option includes anything, the sequence is
            // empty. Both properties are viewed as PacketEngineOption only to call
            // Includes_Parent.
            if (((PacketEngineOption)Include_ContactCustomFieldDefinition).Includes_Parent(ParentType) || ((PacketEngineOption)Include_MatterCustomFieldDefinition).Includes_Parent(ParentType))
            {
                // Builds and creates one frame per accepted row. Original = { ... } and Parent = {
                // ... } are nested object initializers without new. They set members on the
                // instances Frame and Original already hold, which must therefore be non-null when
                // the initializer runs. The id comes from Frame.AggregateId over ParentType and
                // Prefix, so rows that share a prefix, like the two R.Type rows, differ only in
                // the parent they pass. The ?? R.Imported fallbacks mainly affect the literal
                // rows, whose description is null, because the helper has already filled its own
                // descriptions. Create is called on the fully initialized frame, and its result is
                // what the sequence yields.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = Frame.AggregateId(ParentType, Prefix),
                        Kind = Kind ?? R.Imported,
                        Subject = Subject ?? R.Imported,
                        Description = Description ?? R.Imported,
                        Parent = { Type = ParentType }
                    }
                }
                .Create();
            }
        }
    }
}
