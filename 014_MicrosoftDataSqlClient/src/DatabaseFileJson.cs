/*
 * Describes one row of a database's sys.database_files. It keeps the database name, file id,
 * logical name, kind of file and physical path. It supplies a debugger display built from those
 * fields.
 */
using System.Data.Common;
using System.Data.SqlClient.Extensions;

namespace Microsoft.Data.SqlClient
{
    public record DatabaseFileJson : DisplayRecord
    {
        public required string DbName { get; init; }

        public required long Id { get; init; }

        public required BackupSetFileType Type { get; init; }

        public required string DbFileName{ get; init; }

        public required string FullPath { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id).Type.Add(Type)
            .Data.Add(DbFileName)
            .Postfix.Add(FullPath)
            ;


        /// <summary>
        /// Reads columns File_Id, Name, Type_Desc and Physical_Name, and adds the DbName it is
        /// given. Type_Desc is upper-cased before matching, so "rows" maps to Data, "log" to Log
        /// and "filestream" to FileStream. Any other text maps to Unknown.
        /// </summary>
        internal static DatabaseFileJson Parser(string DbName, DataReaderParserContext Context) => new()
        {
            DbName = DbName
            ,
            Id = Context.TryParseLong("File_Id")
            ,
            DbFileName = Context.TryParseString("Name")
            ,
            Type = Context.TryParseString("Type_Desc").ToUpperInvariant() switch
            {
                "ROWS" => BackupSetFileType.Data,
                "LOG" => BackupSetFileType.Log,
                "FILESTREAM" => BackupSetFileType.FileStream,
                _ => BackupSetFileType.Unknown,
            }
            ,
            FullPath = Context.TryParseString("Physical_Name")
        };
    }
}
