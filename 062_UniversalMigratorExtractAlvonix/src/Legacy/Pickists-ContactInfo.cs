/*
 * Defines one record type per legacy picklist table, each pairing a table name with column choices
 * for the shared base parser. A caller uses ListAsync, which hands the table and the type's Parser
 * to the base List method. Parser turns each row into the derived type by calling ParserBase and
 * copying Id, Code and Subject from the base-typed result. The types share no state and differ
 * only in table name, in the Id column and in whether Code is read.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record ContactHairColorPicklistOption : ColumnPicklistOption {
    public ContactHairColorPicklistOption() : base() { }
    /// <summary>
    /// Copy constructor for with-expressions; this type has no members of its own to copy.
    /// </summary>
    [SetsRequiredMembers]
    protected ContactHairColorPicklistOption(ContactHairColorPicklistOption original) : base(original) { }

    /// <summary>
    /// ParserBase returns a ColumnPicklistOption rather than this type, so its three values are
    /// copied into a new instance that matches the factory type List expects.
    /// </summary>
    static new ContactHairColorPicklistOption Parser(DataReaderParserContext Context) {
        // Passing Picklist_ID names the same column that null would. Subject comes from
        // Description, and Code stays empty because no Code column is named.
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new ContactHairColorPicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactHairColorPicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Builds the query SELECT * FROM CONTACTHAIRCOLOR_PICKLIST ORDER BY Description, Code and
        // parses each row with this type's Parser.
        return ColumnPicklistOption.List<ContactHairColorPicklistOption>(ConnectionString, ConnectionType, "CONTACTHAIRCOLOR_PICKLIST", Parser, Token);
    }
}

internal record ContactEyeColorPicklistOption : ColumnPicklistOption {
    public ContactEyeColorPicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactEyeColorPicklistOption(ContactEyeColorPicklistOption original) : base(original) { }

    static new ContactEyeColorPicklistOption Parser(DataReaderParserContext Context) {
        // Uses the same column mapping as the hair color parser: Id from Picklist_ID, Subject from
        // Description, and Code left empty.
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new ContactEyeColorPicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactEyeColorPicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Only the table name differs from the other list methods; ordering and parsing follow the
        // shared base.
        return ColumnPicklistOption.List<ContactEyeColorPicklistOption>(ConnectionString, ConnectionType, "CONTACTEYECOLOR_PICKLIST", Parser, Token);
    }
}

internal record ContactRacePicklistOption : ColumnPicklistOption {
    public ContactRacePicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactRacePicklistOption(ContactRacePicklistOption original) : base(original) { }

    static new ContactRacePicklistOption Parser(DataReaderParserContext Context) {
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new ContactRacePicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactRacePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // The token is handed on through List to LegacyParser.ListAsync unchanged.
        return ColumnPicklistOption.List<ContactRacePicklistOption>(ConnectionString, ConnectionType, "CONTACTRACE_PICKLIST", Parser, Token);
    }
}

internal record ContactEthnicityPicklistOption : ColumnPicklistOption {
    public ContactEthnicityPicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactEthnicityPicklistOption(ContactEthnicityPicklistOption original) : base(original) { }

    static new ContactEthnicityPicklistOption Parser(DataReaderParserContext Context) {
        // Ethnicity rows use the shared Picklist_ID and Description columns, so Id and Subject map
        // exactly as for the other contact picklists.
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new ContactEthnicityPicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactEthnicityPicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        return ColumnPicklistOption.List<ContactEthnicityPicklistOption>(ConnectionString, ConnectionType, "CONTACTETHNICITY_PICKLIST", Parser, Token);
    }
}

internal record ContactGenderPicklistOption : ColumnPicklistOption {
    public ContactGenderPicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactGenderPicklistOption(ContactGenderPicklistOption original) : base(original) { }

    static new ContactGenderPicklistOption Parser(DataReaderParserContext Context) {
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new ContactGenderPicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactGenderPicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Reads CONTACTGENDER_PICKLIST. The element type of the returned sequence is fixed by the
        // generic argument, which is why Parser returns this type.
        return ColumnPicklistOption.List<ContactGenderPicklistOption>(ConnectionString, ConnectionType, "CONTACTGENDER_PICKLIST", Parser, Token);
    }
}

internal record CalendarItemTypePicklistOption : ColumnPicklistOption {
    public CalendarItemTypePicklistOption() : base() { }
    [SetsRequiredMembers]
    protected CalendarItemTypePicklistOption(CalendarItemTypePicklistOption original) : base(original) { }

    static new CalendarItemTypePicklistOption Parser(DataReaderParserContext Context) {
        // Passing null for every column gives the defaults: Id from Picklist_ID, Subject from
        // Description and an empty Code, the same result as the explicit Picklist_ID used
        // elsewhere.
        var _req = ColumnPicklistOption.ParserBase(Context, null, null, null);

        return new CalendarItemTypePicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<CalendarItemTypePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        return ColumnPicklistOption.List<CalendarItemTypePicklistOption>(ConnectionString, ConnectionType, "CALENDARITEMTYPE_PICKLIST", Parser, Token);
    }
}

internal record MatterStagePicklistOption : ColumnPicklistOption {
    public MatterStagePicklistOption() : base() { }
    [SetsRequiredMembers]
    protected MatterStagePicklistOption(MatterStagePicklistOption original) : base(original) { }

    static new MatterStagePicklistOption Parser(DataReaderParserContext Context) {
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", null, null);

        return new MatterStagePicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<MatterStagePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Unlike the other tables, this name has no underscore before PICKLIST, so the query
        // targets STAGEPICKLIST.
        return ColumnPicklistOption.List<MatterStagePicklistOption>(ConnectionString, ConnectionType, "STAGEPICKLIST", Parser, Token);
    }
}

internal record ContactRolePicklistOption : ColumnPicklistOption {
    public ContactRolePicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactRolePicklistOption(ContactRolePicklistOption original) : base(original) { }

    static new ContactRolePicklistOption Parser(DataReaderParserContext Context) {
        // This table's key is Contact_Role_ID rather than Picklist_ID, so a row's Id comes from
        // that column; a blank name here would leave Id at 0.
        var _req = ColumnPicklistOption.ParserBase(Context, "Contact_Role_ID", null, null);

        return new ContactRolePicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactRolePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // The table name is CONTACTROLE, with no picklist suffix.
        return ColumnPicklistOption.List<ContactRolePicklistOption>(ConnectionString, ConnectionType, "CONTACTROLE", Parser, Token);
    }
}

internal record ContactAddressUnitTypePicklistOption : ColumnPicklistOption {
    public ContactAddressUnitTypePicklistOption() : base() { }
    [SetsRequiredMembers]
    protected ContactAddressUnitTypePicklistOption(ContactAddressUnitTypePicklistOption original) : base(original) { }

    static new ContactAddressUnitTypePicklistOption Parser(DataReaderParserContext Context) {
        // This is the only parser that names a Code column, so its rows keep their Code. For
        // example, a row with Picklist_ID 4, Description X and Code Y yields Id 4, Subject X and
        // Code Y.
        var _req = ColumnPicklistOption.ParserBase(Context, "Picklist_ID", "Description", "Code");

        return new ContactAddressUnitTypePicklistOption() {
            Id = _req.Id,
            Code = _req.Code,
            Subject = _req.Subject,
        };
    }

    public static new IAsyncEnumerable<ContactAddressUnitTypePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Rows with equal Description are ordered by their Code, which here is the same column the
        // parser reads.
        return ColumnPicklistOption.List<ContactAddressUnitTypePicklistOption>(ConnectionString, ConnectionType, "ADDRESSUNITTYPE_PICKLIST", Parser, Token);
    }
}
