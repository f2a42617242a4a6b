namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal static class __DataReaderParserExtensions
    {
        /// <summary>
        /// Turns a binary column into uppercase hex, for example bytes 01 0A become "010A".
        /// </summary>
        public static string TryParseSid(this DataReaderParserContext Context, string Column)
        {
            var BytesColumn = Context.TryParseBytes(Column);

            return Convert.ToHexString(BytesColumn);
        }
    
        /// <summary>
        /// The bytes of a binary column: a null value gives no bytes, and a value that is not
        /// binary throws instead of being taken as none.
        /// </summary>
        public static byte[] ParseBytes(this DataReaderParserContext Context, string Column)
        {
            return Context.TryParseBytes(Column) ?? (Context.ParseString(Column) is null ? [] : throw new InvalidCastException(Column));
        }
    }
