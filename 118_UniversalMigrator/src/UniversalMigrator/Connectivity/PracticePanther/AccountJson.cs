/*
 * Immutable account record holding a display name, an optional number, a company name, an address,
 * notes, a primary contact, other contacts and custom field values. Its debugger display adds the
 * display name to the base display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther
{
    #region type > Account
    public record AccountJson : JsonBase
    {
        #region properties

        public string Display_Name { get; init; }
        public long? Number { get; init; }
        public string Company_Name { get; init; }
        public string Address_Street_1 { get; init; }
        public string Address_Street_2 { get; init; }
        public string Address_City { get; init; }
        public string Address_State { get; init; }
        public string Address_Country { get; init; }
        public string Address_Zip_Code { get; init; }
        public string Notes { get; init; }
        public ContactJson Primary_Contact { get; init; }
        /// <summary>
        /// This array is not nullable, unlike Other_Contacts, so when left unset it is a default
        /// ImmutableArray whose IsDefault is true, and enumerating it throws.
        /// </summary>
        public ImmutableArray<CustomFieldValueJson> Company_Custom_Field_Values { get; init; }
        public ImmutableArray<ContactJson>? Other_Contacts { get; init; }

        #endregion
        #region debugger

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Display_Name)
        ;

        #endregion
    }
    #endregion
}
