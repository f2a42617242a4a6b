/*
 * Loads practice areas from tblPracticeAreas as records with an Id, a department key, a
 * description kept as Subject, and an active flag. ListAsync passes its SELECT and Parser to the
 * inherited ListAsync. Parser reads Id and DepartmentId by property name but reads IsArchived and
 * Description by literal column name, because their properties are named differently. The debugger
 * display shows Subject plus an enabled status driven by IsActive. ToString lists DepartmentId,
 * IsActive and Subject after the base members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record PracticeArea : LegacyRecord<String>
{
    public required String DepartmentId { get; init; }
    /// <summary>
    /// This flag holds the inverse of the IsArchived column, so an archived area is stored as
    /// inactive.
    /// </summary>
    public required Boolean IsActive { get; init; }
    public required String Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(IsActive);

    /// <summary>
    /// For a row with IsArchived true, IsActive becomes false, and the debugger display then
    /// reports the area as not enabled. Renaming the IsArchived or Description columns in the query
    /// requires changing these literal strings too.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseString(nameof(Id), true),
        DepartmentId = Context.TryParseString(nameof(DepartmentId), true),
        IsActive = !Context.TryParseBool("IsArchived"),
        Subject = Context.TryParseString("Description", true),
    };

    public static IAsyncEnumerable<PracticeArea> ListAsync
        (
            String ConnectionString, 
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // Only PracticeAreaId is aliased. DepartmentId matches its property name, while IsArchived
        // and Description are read under their raw column names.
        var SQL = $@"
SELECT
    PracticeAreaId AS Id, 
    DepartmentId,
    IsArchived,
    Description
FROM 
    tblPracticeAreas
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override String ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(PracticeArea));
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(DepartmentId));
        builder.Append(" = ");
        builder.Append(DepartmentId);
        builder.Append(", ");
        builder.Append(nameof(IsActive));
        builder.Append(" = ");
        // Boolean.ToString gives "True" or "False", so an archived area prints "IsActive = False".
        builder.Append(IsActive.ToString());
        builder.Append(", ");
        builder.Append(nameof(Subject));
        builder.Append(" = ");
        builder.Append(Subject);
        return true;
    }
}
