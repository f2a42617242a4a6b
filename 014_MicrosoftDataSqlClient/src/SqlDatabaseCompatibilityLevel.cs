/*
 * Database compatibility levels named by server release, each holding its level number, with
 * Unknown as zero.
 */
namespace Microsoft.Data.SqlClient;

public enum SqlDatabaseCompatibilityLevel
{
    Unknown = 0,

    SqlServer2000 = 80,

    SqlServer2005 = 90,

    SqlServer2008 = 100,

    SqlServer2012 = 110,

    SqlServer2014 = 120,

    SqlServer2016 = 130,

    SqlServer2017 = 140,

    SqlServer2019 = 150,
}
