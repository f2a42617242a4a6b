/*
 * Presents the connection type as one boolean per type, for binding a group of options, and holds
 * a separate connection string for each database type. Each boolean reads true only while the
 * shared ConnectionType matches it. Assigning true switches ConnectionType to that type, while
 * assigning false leaves it unchanged, so unchecking one option never clears the current
 * selection.
 */
using Framework.Windows.Wpf;
using UniversalMigrator.Core;
using PostSharp.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
    public partial class DatabaseConnectionModel : DisplayClass
    {
        /// <summary>
        /// Only SqlServer, Pervasive and Tps have boolean selectors here; when ConnectionType holds
        /// any other type, all three read false.
        /// </summary>
        [IgnoreValues]
        public bool ConnectionType_IsSqlServer
        {
            get
            {
                return ConnectionType == DatabaseConnectionType.SqlServer;
            }
            set
            {
                // Assigning false writes ConnectionType back unchanged, so when one bound option
                // unchecks as another checks, the order of the two assignments cannot clear the
                // type or put it back.
                ConnectionType = value == true ? DatabaseConnectionType.SqlServer : ConnectionType;
            }
        }

        [IgnoreValues]
        public bool ConnectionType_IsPervasive
        {
            get
            {
                return ConnectionType == DatabaseConnectionType.Pervasive;
            }
            set
            {
                // Same rule as the SQL Server selector: true selects Pervasive, and false keeps
                // whatever type is current, so a current Tps stays Tps.
                ConnectionType = value == true ? DatabaseConnectionType.Pervasive : ConnectionType;
            }
        }

        [IgnoreValues]
        public bool ConnectionType_IsTps
        {
            get
            {
                return ConnectionType == DatabaseConnectionType.Tps;
            }
            set
            {
                // Setting true here makes ConnectionType_IsSqlServer and
                // ConnectionType_IsPervasive read false, since all three compare against the one
                // shared ConnectionType.
                ConnectionType = value == true ? DatabaseConnectionType.Tps : ConnectionType;
            }
        }

        /// <summary>
        /// Each database type keeps its own connection string, so switching ConnectionType does not
        /// discard the string entered for another type. An empty-string assignment is ignored and
        /// the previous connection string is kept, so clearing a bound field leaves the old value
        /// rather than blanking it.
        /// </summary>
        [IgnoreValues( "" )]
        public virtual string ConnectionString_Adt
        {
            get;
            set;
        }

        /// <summary>
        /// Csv, Jet and Npgsql strings carry the attribute without the empty-string argument that
        /// the other connection strings pass.
        /// </summary>
        [IgnoreValues]
        public virtual string ConnectionString_Csv
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Dbf
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Firebird
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_InterSystemsCache
        {
            get;
            set;
        }

        [IgnoreValues]
        public virtual string ConnectionString_Jet
        {
            get;
            set;
        }

        [IgnoreValues]
        public virtual string ConnectionString_Npgsql
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_MySql
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Odbc
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Oracle
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Pervasive
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Sqlite
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_SqlServer
        {
            get;
            set;
        }

        [IgnoreValues( "" )]
        public virtual string ConnectionString_Tps
        {
            get;
            set;
        }
    }
}
