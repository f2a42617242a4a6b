/*
 * Extension readers for the audit columns shared by legacy records. Date readers pass a parsed
 * DateOnly through OldIsNull, and user readers pass a parsed Int64 through ZeroIsNull.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

static class __DataReaderExtensions
{
    /// <summary>
    /// Each reader has a default column name, such as "posted" here, so a table that uses another
    /// name can pass its own.
    /// </summary>
    public static DateOnly? Posted_At (this DataReaderParserContext This, String Column = "posted")
    {
        return This . TryParseDateOnly (Column) . OldIsNull ();
    }
    
    public static DateOnly? Created_At (this DataReaderParserContext This, String Column = "created")
    {
        return This . TryParseDateOnly (Column) . OldIsNull ();
    }
    
    public static DateOnly? Updated_At (this DataReaderParserContext This, String Column = "modified")
    {
        return This . TryParseDateOnly (Column) . OldIsNull ();
    }



    /// <summary>
    /// User.Parser calls only the created and modified readers, not the posted ones.
    /// </summary>
    public static Int64? Posted_By (this DataReaderParserContext This, String Column = "postedby")
    {
        return This . TryParseLong (Column) . ZeroIsNull ();
    }
    
    public static Int64? Created_By (this DataReaderParserContext This, String Column = "createdby")
    {
        return This . TryParseLong (Column) . ZeroIsNull ();
    }
    
    public static Int64? Updated_By (this DataReaderParserContext This, String Column = "modifiedby")
    {
        return This . TryParseLong (Column) . ZeroIsNull ();
    }
}
