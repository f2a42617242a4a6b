using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

/// <summary>
/// Base for matter rows keyed by a pair of a string and a long; the display adds the description
/// and the client id, so derived records only supply their own columns and parser.
/// </summary>
internal abstract record MatterBase : LegacyRecord<(string Id, long Code)>
{
    public required string ClientId { get; init; } /* Matter.Client_Id, varchar(10), NULL
     *
     * If [Matter.Client_Id] = NULL, then [Person.Code] = NULL and
     * [Matter.Person_Id] = varchar(10), NULL where
     * [Person.Id] LIKE [Matter.Person_Id] */
    public required long MatterNumber { get; init; } // Matter.Number, bigint, NULL
    /* Client's matter number.
     *
     * 0
     * 1
     * 2
     *
     * Updated by:
     *  m_pmapi!pmapi!CPmMatter::CheckNumbers
     *  m_pmapi!pmapi!CPmMatter::GetFileNumberString */

    public required string ReferenceCode { get; init; } // Matter.Reference, varchar(30), NULL
    public required string Description { get; init; } // Matter.Description, varchar(100), NULL
    public required string Notes { get; init; } // Matter.Notes, varchar(Max), NULL
    public required string CustomMatter_CorrAttentionTo { get; init; } // CUSTOM_MATTER.CorrAttentionTo, varchar(30), NULL
    public required string CustomMatter_CorrAddress1 { get; init; } // CUSTOM_MATTER.CorrAddress1, varchar(50), NULL
    public required string CustomMatter_CorrAddress2 { get; init; } // CUSTOM_MATTER.CorrAddress2, varchar(50), NULL
    public required string CustomMatter_CorrAddress3 { get; init; } // CUSTOM_MATTER.CorrAddress3, varchar(50), NULL
    public required string CustomMatter_CorrAddress4 { get; init; } // CUSTOM_MATTER.CorrAddress4, varchar(50), NULL
    public required string CustomMatter_CorrPostcode { get; init; } // CUSTOM_MATTER.CorrPostcode, varchar(50), NULL
    public required string CustomMatter_CorrDx { get; init; } // CUSTOM_MATTER.CorrDx, varchar(50), NULL
    /// <summary>
    /// Nullable although the source column is NOT NULL, so a row can still be built when the value
    /// cannot be read.
    /// </summary>
    public required DateTime? Created_At { get; init; } // Matter.Created_At, datetime, NOT NULL
    public required DateTime? Updated_At { get; init; } // Matter.Updated_At, datetime, NULL

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var Result = base.GetDebuggerDisplayBuilder(Builder);
        Result.Data.Add(Description);
        // The client id goes in the postfix as an expression, keeping it apart from the
        // description shown as data.
        Result.Postfix.AddExpression(ClientId, CodeHelper.ObjectIdentifier);
        return Result;
    }
}
