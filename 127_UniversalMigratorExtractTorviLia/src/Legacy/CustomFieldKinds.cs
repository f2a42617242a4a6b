/*
 * Maps the kind text of a legacy custom field to the CustomFieldKind enum.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy
{
    internal static class CustomFieldKinds
    {
        public static CustomFieldKind Parse(string Value)
        {
            var m_Result = CustomFieldKind.Unknown;
            // Matching is exact and case-sensitive, so "Text" or " text" gives Unknown. A null
            // value also reaches the default branch and gives Unknown.
            switch (Value)
            {
                case "picklist":
                    m_Result = CustomFieldKind.Picklist;
                    break;
                case "date":
                    m_Result = CustomFieldKind.Date;
                    break;
                // The legacy "number" kind maps to Numeric.
                case "number":
                    m_Result = CustomFieldKind.Numeric;
                    break;
                case "text":
                    m_Result = CustomFieldKind.Text;
                    break;
                default:
                    m_Result = CustomFieldKind.Unknown;
                    break;
            }
            return m_Result;
        }
    }
}
