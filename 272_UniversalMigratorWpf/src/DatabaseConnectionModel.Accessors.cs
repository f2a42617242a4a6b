/*
 * Maps one selected database kind to that kind's connection string, and exposes the selection as
 * paired boolean query and set methods, plus plain get and set pairs for string values. All the
 * Is...Type and Set...Type methods and GetActiveConnectionString share the single ConnectionType
 * value: the setters write it and the others read it. So the last setter called decides both which
 * query answers true and which per-kind text GetActiveConnectionString returns. The string
 * accessors at the end pass values straight through to fields or to ConnectionStringTemplate and
 * ConnectionStringSuffix, with no checks.
 */
using PostSharp.Patterns.Collections;
using PostSharp.Patterns.Model;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
    public partial class DatabaseConnectionModel : DisplayClass
    {
        /// <summary>
        /// Holds a DatabaseConnectionType, but the methods in this block read and write
        /// ConnectionType instead, so assigning this field does not change what they return.
        /// </summary>
        private DatabaseConnectionType StoredConnectionType;

        /// <summary>
        /// The Is...Type results below come from ConnectionType alone, not from these fifteen
        /// flags, so setting a flag here does not change which kind counts as selected.
        /// </summary>
        private bool SelectorFlagOne;

        private bool SelectorFlagTwo;

        private bool SelectorFlagThree;

        private bool SelectorFlagFour;

        private bool SelectorFlagFive;

        private bool SelectorFlagSix;

        private bool SelectorFlagSeven;

        private bool SelectorFlagEight;

        private bool SelectorFlagNine;

        private bool SelectorFlagTen;

        private bool SelectorFlagEleven;

        private bool SelectorFlagTwelve;

        private bool SelectorFlagThirteen;

        private bool SelectorFlagFourteen;

        private bool SelectorFlagFifteen;

        /// <summary>
        /// Each of these twelve strings is read and written only through its Get/Set pair below,
        /// which stores whatever it is given, null and empty strings included.
        /// </summary>
        private string ConnectionStringValueOne;

        private string ConnectionStringValueTwo;

        private string ConnectionStringValueThree;

        private string ConnectionStringValueFour;

        private string ConnectionStringValueFive;

        private string ConnectionStringValueSix;

        private string ConnectionStringValueSeven;

        private string ConnectionStringValueEight;

        private string ConnectionStringValueNine;

        private string ConnectionStringValueTen;

        private string ConnectionStringValueEleven;

        private string ConnectionStringValueTwelve;

        /// <summary>
        /// Picks one of the per-kind connection strings by the current ConnectionType, so each kind
        /// keeps its own text. For example, with ConnectionType set to Jet this returns
        /// ConnectionString_Jet. Editing ConnectionString_Oracle while Jet is selected leaves the
        /// result unchanged until ConnectionType becomes Oracle.
        /// </summary>
        private string GetActiveConnectionString()
        {
            switch (this.ConnectionType)
            {
                case DatabaseConnectionType.Adt:
                    return this.ConnectionString_Adt;
                case DatabaseConnectionType.Csv:
                    return this.ConnectionString_Csv;
                case DatabaseConnectionType.Dbf:
                    return this.ConnectionString_Dbf;
                case DatabaseConnectionType.Firebird:
                    return this.ConnectionString_Firebird;
                case DatabaseConnectionType.InterSystemsCache:
                    return this.ConnectionString_InterSystemsCache;
                case DatabaseConnectionType.Jet:
                    return this.ConnectionString_Jet;
                case DatabaseConnectionType.MySql:
                    return this.ConnectionString_MySql;
                case DatabaseConnectionType.Npgsql:
                    return this.ConnectionString_Npgsql;
                case DatabaseConnectionType.ODBC:
                    return this.ConnectionString_Odbc;
                case DatabaseConnectionType.Oracle:
                    return this.ConnectionString_Oracle;
                case DatabaseConnectionType.Pervasive:
                    return this.ConnectionString_Pervasive;
                case DatabaseConnectionType.Sqlite:
                    return this.ConnectionString_Sqlite;
                case DatabaseConnectionType.SqlServer:
                    return this.ConnectionString_SqlServer;
                case DatabaseConnectionType.Tps:
                    return this.ConnectionString_Tps;
                // Unknown and any kind not listed above fall through to the SQL Server text, so this
                // never returns the text of a different file or server kind.
                default:
                    return this.ConnectionString_SqlServer;
            }
        }

        /// <summary>
        /// Unknown is treated as "no kind selected". GetActiveConnectionString still returns the
        /// SQL Server text in this state, so a true result here does not mean the active connection
        /// string is empty.
        /// </summary>
        private bool IsNoneType()
        {
            return this.ConnectionType == DatabaseConnectionType.Unknown;
        }

        /// <summary>
        /// The argument is not read: any call, with true or false, selects Unknown. The same holds for
        /// every Set...Type method below.
        /// </summary>
        private void SetNoneType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Unknown;
        }

        /// <summary>
        /// Every Is...Type method compares the same ConnectionType value, so at most one of them
        /// returns true at a time. Calling SetCsvType after SetAdtType turns IsAdtType false and
        /// IsCsvType true, much like a radio-button group.
        /// </summary>
        private bool IsAdtType()
        {
            return this.ConnectionType == DatabaseConnectionType.Adt;
        }

        /// <summary>
        /// Writes only ConnectionType. The per-kind connection strings are not touched here, so
        /// switching away from a kind and back again returns that kind's earlier text.
        /// </summary>
        private void SetAdtType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Adt;
        }

        private bool IsCsvType()
        {
            return this.ConnectionType == DatabaseConnectionType.Csv;
        }

        private void SetCsvType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Csv;
        }

        private bool IsDbfType()
        {
            return this.ConnectionType == DatabaseConnectionType.Dbf;
        }

        private void SetDbfType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Dbf;
        }

        private bool IsFirebirdType()
        {
            return this.ConnectionType == DatabaseConnectionType.Firebird;
        }

        private void SetFirebirdType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Firebird;
        }

        private bool IsInterSystemsCacheType()
        {
            return this.ConnectionType == DatabaseConnectionType.InterSystemsCache;
        }

        private void SetInterSystemsCacheType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.InterSystemsCache;
        }

        private bool IsJetType()
        {
            return this.ConnectionType == DatabaseConnectionType.Jet;
        }

        private void SetJetType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Jet;
        }

        private bool IsMySqlType()
        {
            return this.ConnectionType == DatabaseConnectionType.MySql;
        }

        private void SetMySqlType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.MySql;
        }

        private bool IsNpgsqlType()
        {
            return this.ConnectionType == DatabaseConnectionType.Npgsql;
        }

        private void SetNpgsqlType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Npgsql;
        }

        /// <summary>
        /// The enum member is spelled ODBC while this method, and the property read in the switch,
        /// use Odbc. The comparison goes by the enum value, so the spelling makes no difference.
        /// </summary>
        private bool IsOdbcType()
        {
            return this.ConnectionType == DatabaseConnectionType.ODBC;
        }

        private void SetOdbcType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.ODBC;
        }


        private bool IsOracleType()
        {
            return this.ConnectionType == DatabaseConnectionType.Oracle;
        }

        private void SetOracleType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Oracle;
        }

        private bool IsSqliteType()
        {
            return this.ConnectionType == DatabaseConnectionType.Sqlite;
        }

        private void SetSqliteType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Sqlite;
        }


        /// <summary>
        /// SQL Server is also the kind whose text GetActiveConnectionString falls back to. The two
        /// are still different, though: this query answers false for Unknown even though that
        /// lookup returns the SQL Server string.
        /// </summary>
        private bool IsSqlServerType()
        {
            return this.ConnectionType == DatabaseConnectionType.SqlServer;
        }

        private void SetSqlServerType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.SqlServer;
        }

        /// <summary>
        /// Pervasive follows SqlServer here but sits before Sqlite in the switch above. The order
        /// has no effect, since each case matches one value.
        /// </summary>
        private bool IsPervasiveType()
        {
            return this.ConnectionType == DatabaseConnectionType.Pervasive;
        }

        private void SetPervasiveType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Pervasive;
        }

        /// <summary>
        /// Tps is the last kind with its own case in GetActiveConnectionString. Any kind added to
        /// the enum would need its own case there, or it would get the SQL Server text.
        /// </summary>
        private bool IsTpsType()
        {
            return this.ConnectionType == DatabaseConnectionType.Tps;
        }

        private void SetTpsType(bool value)
        {
            this.ConnectionType = DatabaseConnectionType.Tps;
        }

        /// <summary>
        /// Each of the One to Twelve pairs returns or assigns its matching field directly, so a get
        /// after a set returns exactly the value set, without validation or trimming.
        /// </summary>
        private string GetConnectionStringValueOne()
        {
            return ConnectionStringValueOne;
        }

        private void SetConnectionStringValueOne(string value)
        {
            ConnectionStringValueOne = value;
        }

        private string GetConnectionStringValueTwo()
        {
            return ConnectionStringValueTwo;
        }

        private void SetConnectionStringValueTwo(string value)
        {
            ConnectionStringValueTwo = value;
        }

        private string GetConnectionStringValueThree()
        {
            return ConnectionStringValueThree;
        }

        private void SetConnectionStringValueThree(string value)
        {
            ConnectionStringValueThree = value;
        }

        private string GetConnectionStringValueFour()
        {
            return ConnectionStringValueFour;
        }

        private void SetConnectionStringValueFour(string value)
        {
            ConnectionStringValueFour = value;
        }

        private string GetConnectionStringValueFive()
        {
            return ConnectionStringValueFive;
        }

        private void SetConnectionStringValueFive(string value)
        {
            ConnectionStringValueFive = value;
        }

        private string GetConnectionStringValueSix()
        {
            return ConnectionStringValueSix;
        }

        private void SetConnectionStringValueSix(string value)
        {
            ConnectionStringValueSix = value;
        }

        private string GetConnectionStringValueSeven()
        {
            return ConnectionStringValueSeven;
        }

        private void SetConnectionStringValueSeven(string value)
        {
            ConnectionStringValueSeven = value;
        }

        private string GetConnectionStringValueEight()
        {
            return ConnectionStringValueEight;
        }

        private void SetConnectionStringValueEight(string value)
        {
            ConnectionStringValueEight = value;
        }

        private string GetConnectionStringValueNine()
        {
            return ConnectionStringValueNine;
        }

        private void SetConnectionStringValueNine(string value)
        {
            ConnectionStringValueNine = value;
        }

        private string GetConnectionStringValueTen()
        {
            return ConnectionStringValueTen;
        }

        private void SetConnectionStringValueTen(string value)
        {
            ConnectionStringValueTen = value;
        }

        private string GetConnectionStringValueEleven()
        {
            return ConnectionStringValueEleven;
        }

        private void SetConnectionStringValueEleven(string value)
        {
            ConnectionStringValueEleven = value;
        }

        private string GetConnectionStringValueTwelve()
        {
            return ConnectionStringValueTwelve;
        }

        private void SetConnectionStringValueTwelve(string value)
        {
            ConnectionStringValueTwelve = value;
        }

        /// <summary>
        /// Unlike One to Twelve, this pair does not use a ConnectionStringValueThirteen field. It
        /// reads and writes ConnectionStringTemplate, so it shares that value with any other code
        /// using ConnectionStringTemplate.
        /// </summary>
        private string GetConnectionStringValueThirteen()
        {
            return ConnectionStringTemplate;
        }

        private void SetConnectionStringValueThirteen(string value)
        {
            ConnectionStringTemplate = value;
        }

        /// <summary>
        /// Like the Thirteen pair, this one is routed to a named member, ConnectionStringSuffix,
        /// rather than a ConnectionStringValueFourteen field. A value set here is the same value
        /// any other reader of ConnectionStringSuffix sees.
        /// </summary>
        private string GetConnectionStringValueFourteen()
        {
            return ConnectionStringSuffix;
        }

        private void SetConnectionStringValueFourteen(string value)
        {
            ConnectionStringSuffix = value;
        }
    }
}
