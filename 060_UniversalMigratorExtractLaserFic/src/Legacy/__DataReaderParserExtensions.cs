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
    }
