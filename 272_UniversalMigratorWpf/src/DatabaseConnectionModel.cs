/*
 * Backs a WPF connection editor by exposing the chosen database connection type as a set of
 * per-type boolean selectors, each paired with an allowance flag. Every selector reads through an
 * IsXType test and writes by assigning ConnectionType, which stores into StoredConnectionType, so
 * all selectors derive from that one stored value. The allowance flags map one-to-one onto
 * numbered SelectorFlag slots, with Unknown on One and then the types in alphabetical order from
 * Adt on Two to Tps on Fifteen. PostSharp's NotifyPropertyChanged aspect raises change
 * notifications so that bindings to these properties refresh.
 */
using System;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
    [NotifyPropertyChanged]
    public partial class DatabaseConnectionModel : DisplayClass
    {
        private DatabaseConnectionType connectionType;
        private bool isServerTracked;
        private bool isAdtAllowed;
        private bool isCsvAllowed;
        private bool isDbfAllowed;
        private bool isFirebirdAllowed;
        private bool isInterSystemsCacheAllowed;
        private bool isDriverTracked;
        private bool isMySqlAllowed;
        private bool isNpgsqlAllowed;
        private bool isOdbcAllowed;
        private bool isCharsetTracked;
        private bool isAliasTracked;
        private bool isConnectionStringTemplateTracked;
        private bool isConnectionStringSuffixTracked;
        private bool isConnectionStringTracked;
        private string connectionDetail1;
        private string connectionDetail2;
        private string connectionDetail3;
        private string connectionDetail4;
        private string connectionDetail5;
        private string connectionDetail6;
        private string connectionDetail7;
        private string connectionDetail8;
        private string connectionDetail9;
        private string connectionDetail10;
        private string charset;
        private string alias;
        private string connectionDetail13;
        private string connectionDetail14;

        /// <summary>
        /// Extends the base debugger display with the connection type in the type section and the
        /// connection string in the data section. ConnectionString is rebuilt on each read, so the
        /// debugger shows the string for the current state.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Type.Add(this.ConnectionType)
                .Data.Add(this.ConnectionString);
        }

        /// <summary>
        /// Virtual so a subclass can intercept type changes. Every ConnectionType_IsX setter below
        /// routes through this property, so an override sees each selection made from the UI.
        /// </summary>
        public virtual DatabaseConnectionType ConnectionType
        {
            get { return this.StoredConnectionType; }
            set { this.StoredConnectionType = value; }
        }

        /// <summary>
        /// Computed by GetActiveConnectionString on every access and never cached here, so repeated
        /// reads rebuild the string each time.
        /// </summary>
        public virtual String ConnectionString => GetActiveConnectionString();

        #region bool ConnectionType_IsAdt_Allowed
        /// <summary>
        /// Allowance for Adt, kept in SelectorFlagTwo because SelectorFlagOne belongs to Unknown.
        /// For example, Csv is Three and Dbf is Four.
        /// </summary>
        public bool ConnectionType_IsAdt_Allowed
        {
            get { return this.SelectorFlagTwo; }
            set { this.SelectorFlagTwo = value; }
        }

        /// <summary>
        /// The getter answers from IsAdtType against the stored type. The setter never reads value,
        /// so assigning either true or false selects Adt.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsAdt
        {
            get
            {
                return this.IsAdtType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Adt;
            }
        }
        #endregion

        #region bool ConnectionType_IsCsv_Allowed
        /// <summary>
        /// Allowance for Csv, kept in SelectorFlagThree.
        /// </summary>
        public bool ConnectionType_IsCsv_Allowed
        {
            get { return this.SelectorFlagThree; }
            set { this.SelectorFlagThree = value; }
        }

        /// <summary>
        /// The setter does not read value, so any assignment selects Csv, matching the other
        /// selectors.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsCsv
        {
            get
            {
                return this.IsCsvType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Csv;
            }
        }
        #endregion

        #region bool ConnectionType_IsDbf_Allowed
        /// <summary>
        /// Allowance for Dbf, kept in SelectorFlagFour.
        /// </summary>
        public bool ConnectionType_IsDbf_Allowed
        {
            get { return this.SelectorFlagFour; }
            set { this.SelectorFlagFour = value; }
        }

        /// <summary>
        /// The getter uses IsDbfType, and the setter switches ConnectionType to Dbf regardless of
        /// the assigned value.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsDbf
        {
            get
            {
                return this.IsDbfType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Dbf;
            }
        }
        #endregion

        #region bool ConnectionType_IsFirebird_Allowed
        /// <summary>
        /// Allowance for Firebird, kept in SelectorFlagFive.
        /// </summary>
        public bool ConnectionType_IsFirebird_Allowed
        {
            get { return this.SelectorFlagFive; }
            set { this.SelectorFlagFive = value; }
        }

        /// <summary>
        /// Firebird selector. Setting it stores Firebird through ConnectionType, and reading it
        /// asks IsFirebirdType.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsFirebird
        {
            get
            {
                return this.IsFirebirdType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Firebird;
            }
        }
        #endregion

        #region bool ConnectionType_IsInterSystemsCache_Allowed
        /// <summary>
        /// Allowance for InterSystemsCache, kept in SelectorFlagSix.
        /// </summary>
        public bool ConnectionType_IsInterSystemsCache_Allowed
        {
            get { return this.SelectorFlagSix; }
            set { this.SelectorFlagSix = value; }
        }

        /// <summary>
        /// Reads through IsInterSystemsCacheType. Writing stores InterSystemsCache whatever value
        /// is given.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsInterSystemsCache
        {
            get
            {
                return this.IsInterSystemsCacheType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.InterSystemsCache;
            }
        }
        #endregion

        #region bool ConnectionType_IsJet_Allowed
        /// <summary>
        /// Allowance for Jet, kept in SelectorFlagSeven.
        /// </summary>
        public bool ConnectionType_IsJet_Allowed
        {
            get { return this.SelectorFlagSeven; }
            set { this.SelectorFlagSeven = value; }
        }

        /// <summary>
        /// The Jet selector follows the same pattern: the read tests the stored type, and the write
        /// replaces it with Jet.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsJet
        {
            get
            {
                return this.IsJetType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Jet;
            }
        }
        #endregion

        #region bool ConnectionType_IsMySql_Allowed
        /// <summary>
        /// Allowance for MySql, kept in SelectorFlagEight.
        /// </summary>
        public bool ConnectionType_IsMySql_Allowed
        {
            get { return this.SelectorFlagEight; }
            set { this.SelectorFlagEight = value; }
        }

        [IgnoreValues(false)]
        public bool ConnectionType_IsMySql
        {
            get
            {
                return this.IsMySqlType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.MySql;
            }
        }
        #endregion

        #region bool ConnectionType_IsNpgsql_Allowed
        /// <summary>
        /// Allowance for Npgsql, kept in SelectorFlagNine.
        /// </summary>
        public bool ConnectionType_IsNpgsql_Allowed
        {
            get { return this.SelectorFlagNine; }
            set { this.SelectorFlagNine = value; }
        }

        [IgnoreValues(false)]
        public bool ConnectionType_IsNpgsql
        {
            get
            {
                return this.IsNpgsqlType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Npgsql;
            }
        }
        #endregion

        #region bool ConnectionType_IsOdbc_Allowed
        /// <summary>
        /// Allowance for Odbc, kept in SelectorFlagTen.
        /// </summary>
        public bool ConnectionType_IsOdbc_Allowed
        {
            get { return this.SelectorFlagTen; }
            set { this.SelectorFlagTen = value; }
        }

        [IgnoreValues(false)]
        public bool ConnectionType_IsOdbc
        {
            get
            {
                return this.IsOdbcType();
            }
            set
            {
                // The enum member is spelled ODBC, unlike the Odbc used in the property and test
                // names.
                this.ConnectionType = DatabaseConnectionType.ODBC;
            }
        }
        #endregion

        #region bool ConnectionType_IsOracle_Allowed
        /// <summary>
        /// Allowance for Oracle, kept in SelectorFlagEleven.
        /// </summary>
        public bool ConnectionType_IsOracle_Allowed
        {
            get { return this.SelectorFlagEleven; }
            set { this.SelectorFlagEleven = value; }
        }

        [IgnoreValues(false)]
        public bool ConnectionType_IsOracle
        {
            get
            {
                return this.IsOracleType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Oracle;
            }
        }
        #endregion

        #region bool ConnectionType_IsPervasive_Allowed
        /// <summary>
        /// Allowance for Pervasive, kept in SelectorFlagTwelve, between Oracle on Eleven and Sqlite
        /// on Thirteen.
        /// </summary>
        public bool ConnectionType_IsPervasive_Allowed
        {
            get { return this.SelectorFlagTwelve; }
            set { this.SelectorFlagTwelve = value; }
        }
        #endregion

        #region bool ConnectionType_IsSqlite_Allowed
        /// <summary>
        /// Allowance for Sqlite, kept in SelectorFlagThirteen.
        /// </summary>
        public bool ConnectionType_IsSqlite_Allowed
        {
            get { return this.SelectorFlagThirteen; }
            set { this.SelectorFlagThirteen = value; }
        }

        /// <summary>
        /// Reads through IsSqliteType. Any assignment stores Sqlite into ConnectionType.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsSqlite
        {
            get
            {
                return this.IsSqliteType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Sqlite;
            }
        }
        #endregion

        #region bool ConnectionType_IsSqlServer_Allowed
        /// <summary>
        /// Allowance for SqlServer, kept in SelectorFlagFourteen.
        /// </summary>
        public bool ConnectionType_IsSqlServer_Allowed
        {
            get { return this.SelectorFlagFourteen; }
            set { this.SelectorFlagFourteen = value; }
        }
        #endregion

        #region bool ConnectionType_IsTps_Allowed
        /// <summary>
        /// Allowance for Tps, kept in SelectorFlagFifteen, the highest slot used.
        /// </summary>
        public bool ConnectionType_IsTps_Allowed
        {
            get { return this.SelectorFlagFifteen; }
            set { this.SelectorFlagFifteen = value; }
        }
        #endregion

        #region bool ConnectionType_IsUnknown_Allowed
        /// <summary>
        /// Unknown takes the first slot, SelectorFlagOne, even though its region comes last here.
        /// </summary>
        public bool ConnectionType_IsUnknown_Allowed
        {
            get { return this.SelectorFlagOne; }
            set { this.SelectorFlagOne = value; }
        }

        /// <summary>
        /// Reads through IsNoneType rather than a method named after Unknown. Assigning any value
        /// resets ConnectionType to Unknown.
        /// </summary>
        [IgnoreValues(false)]
        public bool ConnectionType_IsUnknown
        {
            get
            {
                return this.IsNoneType();
            }
            set
            {
                this.ConnectionType = DatabaseConnectionType.Unknown;
            }
        }
        #endregion
    }
}
