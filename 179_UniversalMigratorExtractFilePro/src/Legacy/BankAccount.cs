/*
 * Reads every row of the legacy BankAccount table into immutable BankAccount records, streamed as
 * an async sequence. ListAsync passes a fixed SELECT and the private Parser to
 * LegacyParser.ListAsync, which calls Parser once per row. Parser looks up each column by its
 * property name, so the SELECT list and the property names must stay aligned. The remaining
 * members replace the record's synthesized ToString, PrintMembers, GetHashCode and Equals. Each of
 * them handles the LegacyRecord base first and then the same ten fields in one order.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;string&gt;, so account keys are text.
/// </summary>
internal record BankAccount : LegacyRecord<string>
{
    public required string BankType { get; init; }
    public required string Subject { get; init; }
    public required string Dscription { get; init; }
    public required string Bank { get; init; }
    public required string Branch { get; init; }
    public required string BSB { get; init; }
    public required string AccountNumber { get; init; }
    public required string ABN_Number { get; init; }
    public required string ACN_Number { get; init; }
    public bool IsActive { get; init; }

    /// <summary>
    /// Extends the base builder by adding Subject under Data, so the debugger shows the subject
    /// next to whatever the base contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Each property is read from the column whose name nameof produces. Renaming a property
    /// therefore changes the column it asks for and breaks the match with the SELECT below unless
    /// both change. Only IsActive goes through TryParseBool.
    /// </summary>
    private static BankAccount Parser(DataReaderParserContext Context) => new BankAccount
    {
        Id = Context.TryParseString(nameof(Id), true)
        ,
        BankType = Context.TryParseString(nameof(BankType), true)
        ,
        Subject = Context.TryParseString(nameof(Subject), true)
        ,
        Dscription = Context.TryParseString(nameof(Dscription), true)
        ,
        Bank = Context.TryParseString(nameof(Bank), true)
        ,
        Branch = Context.TryParseString(nameof(Branch), true)
        ,
        BSB = Context.TryParseString(nameof(BSB), true)
        ,
        AccountNumber = Context.TryParseString(nameof(AccountNumber), true)
        ,
        ABN_Number = Context.TryParseString(nameof(ABN_Number), true)
        ,
        ACN_Number = Context.TryParseString(nameof(ACN_Number), true)
        ,
        IsActive = Context.TryParseBool(nameof(IsActive))
    };

    public static IAsyncEnumerable<BankAccount> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // These column names are the keys Parser asks for. A column added here is ignored unless
        // Parser reads it, and removing one leaves Parser asking for a column the reader no longer
        // returns.
        const string sql =
@"SELECT
    Id
    ,BankType
    ,Subject
    ,Dscription
    ,Bank
    ,Branch
    ,BSB
    ,AccountNumber
    ,ABN_Number
    ,ACN_Number
    ,IsActive
from BankAccount
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #region Equality members

    /// <summary>
    /// Produces text such as "BankAccount { &lt;base members&gt;, BankType = X, ..., IsActive =
    /// True }". The space before the closing brace is added only when PrintMembers returns true,
    /// which this override always does.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"BankAccount");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base printed something, so an empty base part puts
        // "BankType = ..." straight after "{ ".
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"BankType");
        builder.Append(@" = ");
        builder.Append(BankType);
        builder.Append(@", ");
        builder.Append(@"Subject");
        builder.Append(@" = ");
        builder.Append(Subject);
        builder.Append(@", ");
        builder.Append(@"Dscription");
        builder.Append(@" = ");
        builder.Append(Dscription);
        builder.Append(@", ");
        builder.Append(@"Bank");
        builder.Append(@" = ");
        builder.Append(Bank);
        builder.Append(@", ");
        builder.Append(@"Branch");
        builder.Append(@" = ");
        builder.Append(Branch);
        builder.Append(@", ");
        builder.Append(@"BSB");
        builder.Append(@" = ");
        builder.Append(BSB);
        builder.Append(@", ");
        builder.Append(@"AccountNumber");
        builder.Append(@" = ");
        builder.Append(AccountNumber);
        builder.Append(@", ");
        builder.Append(@"ABN_Number");
        builder.Append(@" = ");
        builder.Append(ABN_Number);
        builder.Append(@", ");
        builder.Append(@"ACN_Number");
        builder.Append(@" = ");
        builder.Append(ACN_Number);
        builder.Append(@", ");
        builder.Append(@"IsActive");
        builder.Append(@" = ");
        builder.Append(IsActive);
        return true;
    }

    /// <summary>
    /// Starts from the base hash and folds in each field as hash * multiplier + fieldHash, in
    /// declaration order. The set of fields must match Equals so that equal records get equal
    /// hashes. A null string hashes to 0 through the default comparer.
    /// </summary>
    public override Int32 GetHashCode()
    {
        const Int32 multiplier = -1521134295;
        Int32 hash = base.GetHashCode();
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(BankType);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Subject);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Dscription);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Bank);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Branch);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(BSB);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(AccountNumber);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(ABN_Number);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(ACN_Number);
        hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(IsActive);
        return hash;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this means reference identity, or else base equality
    /// together with every field. Strings compare ordinally and case-sensitively through the
    /// default comparer.
    /// </summary>
    public virtual Boolean Equals(BankAccount? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other)
            && EqualityComparer<string>.Default.Equals(BankType, other.BankType)
            && EqualityComparer<string>.Default.Equals(Subject, other.Subject)
            && EqualityComparer<string>.Default.Equals(Dscription, other.Dscription)
            && EqualityComparer<string>.Default.Equals(Bank, other.Bank)
            && EqualityComparer<string>.Default.Equals(Branch, other.Branch)
            && EqualityComparer<string>.Default.Equals(BSB, other.BSB)
            && EqualityComparer<string>.Default.Equals(AccountNumber, other.AccountNumber)
            && EqualityComparer<string>.Default.Equals(ABN_Number, other.ABN_Number)
            && EqualityComparer<string>.Default.Equals(ACN_Number, other.ACN_Number)
            && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive);
    }

    #endregion
}
