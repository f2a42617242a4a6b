/*
 * Maps legacy object kinds to the ObjectType enum, either from a CLR type or from a numeric type
 * code read from the data.
 */
using static UniversalMigrator.Extract.BelriNix.Legacy.Strings;

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    internal static class ObjectTypes
    {
        public static ObjectType Parse<T>() => Parse(typeof(T));

        /// <summary>
        /// Matching is by exact type equality, so a subclass of Document or MailLogM, or any other
        /// type, gives Unknown.
        /// </summary>
        public static ObjectType Parse(Type Input) => Input switch
        {
            Type t when t == typeof(Document) => ObjectType.Document,
            Type t when t == typeof(MailLogM) => ObjectType.MailLogM,
            _ => ObjectType.Unknown
        };

        /// <summary>
        /// For example, 504 gives PhoneLog and 908 gives InvoiceM, while an unlisted code such as
        /// 503 gives Unknown.
        /// </summary>
        public static ObjectType Parse(long Input) => Input switch
        {
            200 => ObjectType.Contact,
            300 => ObjectType.Matter,
            326 => ObjectType.CustomDataD,
            333 => ObjectType.MatterCaption1,
            343 => ObjectType.MatterCaption2,
            344 => ObjectType.MatterCaption3,
            345 => ObjectType.MatterFacts,
            400 => ObjectType.User,
            501 => ObjectType.EmailM,
            502 => ObjectType.CalU,
            504 => ObjectType.PhoneLog,
            505 => ObjectType.ToDos,
            507 => ObjectType.MailLogM,
            508 => ObjectType.Activity,
            509 => ObjectType.Document,
            510 => ObjectType.Routing,
            904 => ObjectType.Blob,
            908 => ObjectType.InvoiceM,
            _ => ObjectType.Unknown
        };
    }
}
