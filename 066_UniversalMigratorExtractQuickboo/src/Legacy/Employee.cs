/*
 * Holds one employee row read from the Employee table of a legacy database, together with the
 * query and row parser that read it. ListAsync builds a SELECT that names each EmployeeColumns
 * column plus the numbered custom address columns. It then hands the query, the connection details
 * and the static Parser delegate to LegacyParser.ListAsync and returns the resulting async
 * sequence of Employee records. Parser turns each row into a record by looking up every column
 * through the context's helpers, gathering eight numbered name and value pairs into
 * CustomAddresses and copying the entity id into both Id and EntityId. Every property is required
 * and init-only, so each record is set in full when built and is not reassigned afterward, though
 * a with expression can produce a changed copy.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal partial record Employee
    : LegacyBase, IEquatable<Employee>
{
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;EntityId&gt;</description></item></list></remarks>
    public required string EntityId
    {
        // Parser fills this from the same sEntityId value it writes to the inherited Id, so the
        // two hold the same string on every record that Parser builds.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Class_Id&gt;</description></item></list></remarks>
    public required string Class_Id
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;UserName&gt;</description></item></list></remarks>
    public required string UserName
    {
        // Besides holding the column value, this is what GetDebuggerDisplayBuilder appends after
        // the base display data, so it is how a record shows up in the debugger.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_DateHired&gt;</description></item></list></remarks>
    public required DateOnly? Custom_User_DateHired
    {
        // Nullable because Parser stores the result of TryParseDateOnly passed through OldIsNull.
        // DateHired_Original, DateReleased and DateOfBirth take exactly the same path, so a change
        // to how one of these four dates is read likely belongs on all four.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_DateHired_Original&gt;</description></item></list></remarks>
    public required DateOnly? Custom_User_DateHired_Original
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_DateReleased&gt;</description></item></list></remarks>
    public required DateOnly? Custom_User_DateReleased
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_DateOfBirth&gt;</description></item></list></remarks>
    public required DateOnly? Custom_User_DateOfBirth
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_SupervisorRef_ListId&gt;</description></item></list></remarks>
    public required string Custom_User_SupervisorRef_ListId
    {
        // Kept as the raw string from its column. Parser does not look it up or check it against
        // any other Employee record, so it may name a supervisor that is not in the listed set.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_TargetHours&gt;</description></item></list></remarks>
    public required decimal? Custom_User_TargetHours
    {
        // The only decimal property. Parser reads it with TryParseDecimal and passes decimal.Zero
        // to DefaultIsNull before storing it. Its nullable type follows from that call, not from
        // the column alone.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsPrimaryName&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsPrimaryName
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsPrimaryValue&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsPrimaryValue
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsPrimaryRelation&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsPrimaryRelation
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsSecondaryName&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsSecondaryName
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsSecondaryValue&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsSecondaryValue
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_EmergencyContactsSecondaryRelation&gt;</description></item></list></remarks>
    public required string Custom_User_EmergencyContactsSecondaryRelation
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;IsActive&gt;</description></item></list></remarks>
    public required bool IsActive
    {
        // A plain bool, not nullable. Parser fills it with the context's IsActive helper rather
        // than a TryParse call, so every record carries true or false here.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;UserCategory_Id&gt;</description></item></list></remarks>
    public required string UserCategory_Id
    {
        get;
        init;
    }

    /// <summary>
    /// The department assigned to this user.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Department_Id&gt;</description></item></list></remarks>
    public required string Department_Id
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Salutation&gt;</description></item></list></remarks>
    public required string Salutation
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;FullName&gt;</description></item></list></remarks>
    public required string FullName
    {
        // Read from its own column rather than built from Salutation, FirstName, MiddleName and
        // LastName. It is not kept in step with those parts, so code that needs a display name has
        // to choose which source to use.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;FirstName&gt;</description></item></list></remarks>
    public required string FirstName
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;MiddleName&gt;</description></item></list></remarks>
    public required string MiddleName
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;LastName&gt;</description></item></list></remarks>
    public required string LastName
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;JobTitle&gt;</description></item></list></remarks>
    public required string JobTitle
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Description&gt;</description></item></list></remarks>
    public required string Description
    {
        get;
        init;
    }

    /// <summary>
    /// The first line of the street portion of the address.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Street_1&gt;</description></item></list></remarks>
    public required string Street_1
    {
        get;
        init;
    }

    /// <summary>
    /// The second line of the street portion of the address.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Street_2&gt;</description></item></list></remarks>
    public required string Street_2
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;City&gt;</description></item></list></remarks>
    public required string City
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;State&gt;</description></item></list></remarks>
    public required string State
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Province&gt;</description></item></list></remarks>
    public required string Province
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;County&gt;</description></item></list></remarks>
    public required string County
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;PostalCode&gt;</description></item></list></remarks>
    public required string PostalCode
    {
        // The numbered custom address pairs are not separate properties like this one. Parser
        // gathers them into the CustomAddresses array below, one entry per slot.
        get;
        init;
    }

	/// <summary>
	/// The custom address name and value pairs.
	/// </summary>
	public required ImmutableArray<CustomAddressField> CustomAddresses { get; init; }

	/// <summary>
	/// The primary phone number.
	/// </summary>
	/// <remarks>Converts to <list type="bullet"><item><description>&lt;Phone&gt;</description></item></list></remarks>
	public required string Phone
    {
        // Phone and the contact fields after it are read as plain strings with no format check or
        // normalizing in Parser. They hold whatever text the column holds.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Mobile&gt;</description></item></list></remarks>
    public required string Mobile
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Pager&gt;</description></item></list></remarks>
    public required string Pager
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;PagerPin&gt;</description></item></list></remarks>
    public required string PagerPin
    {
        get;
        init;
    }

    /// <summary>
    /// The alternate phone number.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;PhoneAlt&gt;</description></item></list></remarks>
    public required string PhoneAlt
    {
        get;
        init;
    }

    /// <summary>
    /// The fax phone number.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;PhoneFax&gt;</description></item></list></remarks>
    public required string PhoneFax
    {
        get;
        init;
    }

    /// <summary>
    /// The email address.
    /// </summary>
    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Email&gt;</description></item></list></remarks>
    public required string Email
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Ssn&gt;</description></item></list></remarks>
    public required string Custom_User_Ssn
    {
        // This and the remaining Custom_User string properties are copied verbatim from their
        // columns. Parser applies no masking, trimming or validation to any of them.
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Sin&gt;</description></item></list></remarks>
    public required string Custom_User_Sin
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Ninumber&gt;</description></item></list></remarks>
    public required string Custom_User_Ninumber
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Maritalstatus&gt;</description></item></list></remarks>
    public required string Custom_User_Maritalstatus
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_PartOrFullTime&gt;</description></item></list></remarks>
    public required string Custom_User_PartOrFullTime
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Exempt&gt;</description></item></list></remarks>
    public required string Custom_User_Exempt
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_KeyEmployee&gt;</description></item></list></remarks>
    public required string Custom_User_KeyEmployee
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Gender&gt;</description></item></list></remarks>
    public required string Custom_User_Gender
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Sex&gt;</description></item></list></remarks>
    public required string Custom_User_Sex
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_UsCitizen&gt;</description></item></list></remarks>
    public required string Custom_User_UsCitizen
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Ethnicity&gt;</description></item></list></remarks>
    public required string Custom_User_Ethnicity
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_Disabled&gt;</description></item></list></remarks>
    public required string Custom_User_Disabled
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_DisabilityDesc&gt;</description></item></list></remarks>
    public required string Custom_User_DisabilityDesc
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_OnFile&gt;</description></item></list></remarks>
    public required string Custom_User_OnFile
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_UsVeteran&gt;</description></item></list></remarks>
    public required string Custom_User_UsVeteran
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_MilitaryStatus&gt;</description></item></list></remarks>
    public required string Custom_User_MilitaryStatus
    {
        get;
        init;
    }

    /// <remarks>Converts to <list type="bullet"><item><description>&lt;Custom_User_AccountNumber&gt;</description></item></list></remarks>
    public required string Custom_User_AccountNumber
    {
        get;
        init;
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // Calls the base builder first and adds to the builder it returns, so the display shows
        // the base data followed by UserName. Changing the order or dropping the base call would
        // lose the inherited part of the display.
        return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( UserName );
    }

    /// <summary>
    /// Turns the current row of the reader context into one Employee. ListAsync passes it to
    /// LegacyParser.ListAsync as the per-row callback. Parser asks the context for each value using
    /// the same EmployeeColumns names that ListAsync places in its SELECT list. So any column read
    /// here must also be selected there, and a new column needs both edits.
    /// </summary>
    private static Employee Parser( DataReaderParserContext Context )
    {
        // Collects one entry per numbered custom address slot. An entry is added on every pass
        // with no check on its contents, so the list always ends with exactly eight entries in
        // slot order, even when both columns of a slot are empty.
        var CustomAddressFields = new List<CustomAddressField>();
        // Slots run from 1 to 8 inclusive, and x becomes both the suffix on the column names and
        // the entry's Index, so indexes are 1-based. For example, on the pass where x is 3, the
        // columns read are SqlFieldName followed by 3 and SqlFieldValue followed by 3, and the
        // entry gets Index 3.
        for( int x = 1; x <= 8; x++ )
        {
            // The column names are the CustomAddressField prefixes with the slot number appended.
            // They must line up with the names GetCustomFieldColumns puts into the query in
            // ListAsync, or these lookups ask the row for columns it was never given.
            var NameField = $"{CustomAddressField.SqlFieldName}{x}";
            var ValueField = $"{CustomAddressField.SqlFieldValue}{x}";
            // The name and the value are read separately and stored as found. A slot can therefore
            // carry a name without a value, or a value without a name.
            var NameFieldValue = Context.TryParseString( NameField );
            var ValueFieldValue = Context.TryParseString( ValueField );
            
            // Each entry keeps its own Index, so callers can tell which numbered slot a pair came
            // from without relying on its position in the array.
            CustomAddressFields.Add(
                new CustomAddressField()
                {
                    Index = x,
                    Name = NameFieldValue,
                    Value = ValueFieldValue
                } );
        }

        // Read once and used twice, for the inherited Id and for EntityId, so both always come
        // from the same column value of this row.
        var EntityId = Context.TryParseString( EmployeeColumns.sEntityId );
        // Every required member must be set in this initializer or the code does not compile. A
        // new required property therefore needs a line here as well as its column in the ListAsync
        // query. CustomAddresses uses ImmutableCollectionsMarshal.AsImmutableArray, which wraps
        // the array rather than copying it. That is sound here only because the array from ToArray
        // is new and nothing else keeps a reference to it.
        return
            new Employee()
            {
                Id = EntityId,
                EntityId = EntityId,
                Class_Id = Context.TryParseString( EmployeeColumns.Class_Id ),
                IsActive = Context.IsActive( EmployeeColumns.IsActive ),
                Department_Id = Context.TryParseString( EmployeeColumns.Department_Id ),
                UserCategory_Id = Context.TryParseString( EmployeeColumns.UserCategory_Id ),
                UserName = Context.TryParseString( EmployeeColumns.UserName ),
                Description = Context.TryParseString( EmployeeColumns.Description ),
                Salutation = Context.TryParseString( EmployeeColumns.Salutation ),
                FirstName = Context.TryParseString( EmployeeColumns.FirstName ),
                MiddleName = Context.TryParseString( EmployeeColumns.MiddleName ),
                LastName = Context.TryParseString( EmployeeColumns.LastName ),
                JobTitle = Context.TryParseString( EmployeeColumns.JobTitle ),
                Street_1 = Context.TryParseString( EmployeeColumns.Street_1 ),
                Street_2 = Context.TryParseString( EmployeeColumns.Street_2 ),
                City = Context.TryParseString( EmployeeColumns.City ),
                State = Context.TryParseString( EmployeeColumns.State ),
                Province = Context.TryParseString( EmployeeColumns.Province ),
                County = Context.TryParseString( EmployeeColumns.County ),
                PostalCode = Context.TryParseString( EmployeeColumns.PostalCode ),
                Phone = Context.TryParseString( EmployeeColumns.Phone ),
                Mobile = Context.TryParseString( EmployeeColumns.Mobile ),
                Pager = Context.TryParseString( EmployeeColumns.Pager ),
                PagerPin = Context.TryParseString( EmployeeColumns.PagerPin ),
                PhoneAlt = Context.TryParseString( EmployeeColumns.PhoneAlt ),
                PhoneFax = Context.TryParseString( EmployeeColumns.PhoneFax ),
                Email = Context.TryParseString( EmployeeColumns.Email ),
                CustomAddresses = ImmutableCollectionsMarshal.AsImmutableArray( CustomAddressFields.ToArray() ),
                Custom_User_DateHired = Context.TryParseDateOnly( EmployeeColumns.Custom_User_DateHired ).OldIsNull(),
                Custom_User_DateHired_Original = Context.TryParseDateOnly( EmployeeColumns.Custom_User_DateHired_Original ).OldIsNull(),
                Custom_User_DateReleased = Context.TryParseDateOnly( EmployeeColumns.Custom_User_DateReleased ).OldIsNull(),
                Custom_User_DateOfBirth = Context.TryParseDateOnly( EmployeeColumns.Custom_User_DateOfBirth ).OldIsNull(),
                Custom_User_TargetHours = Context.TryParseDecimal( EmployeeColumns.Custom_User_TargetHours ).DefaultIsNull( decimal.Zero ),
                Custom_User_EmergencyContactsPrimaryName = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsPrimaryName ),
                Custom_User_EmergencyContactsPrimaryValue = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsPrimaryValue ),
                Custom_User_EmergencyContactsPrimaryRelation = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsPrimaryRelation ),
                Custom_User_EmergencyContactsSecondaryName = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsSecondaryName ),
                Custom_User_EmergencyContactsSecondaryValue = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsSecondaryValue ),
                Custom_User_EmergencyContactsSecondaryRelation = Context.TryParseString( EmployeeColumns.Custom_User_EmergencyContactsSecondaryRelation ),
                Custom_User_SupervisorRef_ListId = Context.TryParseString( EmployeeColumns.Custom_User_SupervisorRef_ListId ),
                FullName = Context.TryParseString( EmployeeColumns.FullName ),
                Custom_User_Ssn = Context.TryParseString( EmployeeColumns.Custom_User_Ssn ),
                Custom_User_Sin = Context.TryParseString( EmployeeColumns.Custom_User_Sin ),
                Custom_User_Ninumber = Context.TryParseString( EmployeeColumns.Custom_User_Ninumber ),
                Custom_User_KeyEmployee = Context.TryParseString( EmployeeColumns.Custom_User_KeyEmployee ),
                Custom_User_Exempt = Context.TryParseString( EmployeeColumns.Custom_User_Exempt ),
                Custom_User_Maritalstatus = Context.TryParseString( EmployeeColumns.Custom_User_Maritalstatus ),
                Custom_User_PartOrFullTime = Context.TryParseString( EmployeeColumns.Custom_User_PartOrFullTime ),
                Custom_User_Gender = Context.TryParseString( EmployeeColumns.Custom_User_Gender ),
                Custom_User_Sex = Context.TryParseString( EmployeeColumns.Custom_User_Sex ),
                Custom_User_Ethnicity = Context.TryParseString( EmployeeColumns.Custom_User_Ethnicity ),
                Custom_User_MilitaryStatus = Context.TryParseString( EmployeeColumns.Custom_User_MilitaryStatus ),
                Custom_User_UsCitizen = Context.TryParseString( EmployeeColumns.Custom_User_UsCitizen ),
                Custom_User_Disabled = Context.TryParseString( EmployeeColumns.Custom_User_Disabled ),
                Custom_User_DisabilityDesc = Context.TryParseString( EmployeeColumns.Custom_User_DisabilityDesc ),
                Custom_User_OnFile = Context.TryParseString( EmployeeColumns.Custom_User_OnFile ),
                Custom_User_UsVeteran = Context.TryParseString( EmployeeColumns.Custom_User_UsVeteran ),
                Custom_User_AccountNumber = Context.TryParseString( EmployeeColumns.Custom_User_AccountNumber ),
                Created_At = Context.Created_At( EmployeeColumns.Created_At ),
                Updated_At = Context.Updated_At( EmployeeColumns.Updated_At )
            };
    }

    /// <summary>
    /// List the <see cref="Employee"/> entries in the database.
    /// </summary>
    public static IAsyncEnumerable<Employee> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default )
    {
        // The SELECT list names each column that Parser reads, and the order here does not have to
        // match the order of Parser's initializer. GetCustomFieldColumns with
        // CustomAddressField.MaxFields expands into the custom address columns placed between
        // PostalCode and Phone. The suffixes it produces must cover slots 1 through 8, which
        // Parser reads unconditionally. The text is built only from column constants and the FROM
        // Employee table, with nothing taken from the caller's arguments.
        string Query =
            $@"SELECT
{EmployeeColumns.sEntityId},
{EmployeeColumns.Class_Id},
{EmployeeColumns.IsActive},
{EmployeeColumns.Department_Id},
{EmployeeColumns.UserCategory_Id},
{EmployeeColumns.UserName},
{EmployeeColumns.Description},
{EmployeeColumns.Salutation},
{EmployeeColumns.FirstName},
{EmployeeColumns.MiddleName},
{EmployeeColumns.LastName},
{EmployeeColumns.JobTitle},
{EmployeeColumns.Street_1},
{EmployeeColumns.Street_2},
{EmployeeColumns.City},
{EmployeeColumns.State},
{EmployeeColumns.Province},
{EmployeeColumns.County},
{EmployeeColumns.PostalCode},
{GetCustomFieldColumns( CustomAddressField.MaxFields )},
{EmployeeColumns.Phone},
{EmployeeColumns.Mobile},
{EmployeeColumns.Pager},
{EmployeeColumns.PagerPin},
{EmployeeColumns.PhoneAlt},
{EmployeeColumns.PhoneFax},
{EmployeeColumns.Email},
{EmployeeColumns.Custom_User_DateHired},
{EmployeeColumns.Custom_User_DateHired_Original},
{EmployeeColumns.Custom_User_DateReleased},
{EmployeeColumns.Custom_User_DateOfBirth},
{EmployeeColumns.Custom_User_TargetHours},
{EmployeeColumns.Custom_User_EmergencyContactsPrimaryName},
{EmployeeColumns.Custom_User_EmergencyContactsPrimaryValue},
{EmployeeColumns.Custom_User_EmergencyContactsPrimaryRelation},
{EmployeeColumns.Custom_User_EmergencyContactsSecondaryName},
{EmployeeColumns.Custom_User_EmergencyContactsSecondaryValue},
{EmployeeColumns.Custom_User_EmergencyContactsSecondaryRelation},
{EmployeeColumns.Custom_User_SupervisorRef_ListId},
{EmployeeColumns.FullName},
{EmployeeColumns.Custom_User_Ssn},
{EmployeeColumns.Custom_User_Sin},
{EmployeeColumns.Custom_User_Ninumber},
{EmployeeColumns.Custom_User_KeyEmployee},
{EmployeeColumns.Custom_User_Exempt},
{EmployeeColumns.Custom_User_Maritalstatus},
{EmployeeColumns.Custom_User_PartOrFullTime},
{EmployeeColumns.Custom_User_Gender},
{EmployeeColumns.Custom_User_Sex},
{EmployeeColumns.Custom_User_Ethnicity},
{EmployeeColumns.Custom_User_MilitaryStatus},
{EmployeeColumns.Custom_User_UsCitizen},
{EmployeeColumns.Custom_User_Disabled},
{EmployeeColumns.Custom_User_DisabilityDesc},
{EmployeeColumns.Custom_User_OnFile},
{EmployeeColumns.Custom_User_UsVeteran},
{EmployeeColumns.Custom_User_AccountNumber},
{EmployeeColumns.Created_At},
{EmployeeColumns.Updated_At}
FROM Employee;";
        // Connecting with the given string and connection type, running the query and invoking
        // Parser per row are left to LegacyParser.ListAsync. This method only supplies the query
        // and the delegate, forwards the caller's token, and returns that sequence unchanged.
        return LegacyParser.ListAsync<Employee>(
            ConnectionString,
            ConnectionType,
            Parser,
            Query,
            Token: Token );
    }
}
