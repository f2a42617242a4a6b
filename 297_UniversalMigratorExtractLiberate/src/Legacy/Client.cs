/*
 * Reads rows of the legacy dbo.Client table into immutable Client records. ListAsync passes a
 * SELECT statement and the static Parser to LegacyParser.ListAsync. Parser fills every required
 * property from one named column, and B_Refno feeds both Id and ReferenceCode. Each property
 * stores into a readonly backing field. PrintMembers, GetHashCode, Equals and the copy constructor
 * each walk those fields in the same declaration order, so a new property has to be added to all
 * of them and to Parser's initializer.
 */
using System.Collections.Immutable;
using DisplayDebugger = System.Diagnostics.DebuggerDisplayAttribute;
using System.Runtime.InteropServices;
using System;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy
{
    /// <summary>
    /// A record keyed by a string Id inherited from LegacyRecord&lt;string&gt;. Its value equality
    /// is base.Equals plus every backing field declared below.
    /// </summary>
    internal record Client : UniversalMigrator.Storage.Legacy.LegacyRecord<System.String>, IEquatable<Client>
    {
        readonly System.String referenceCode;
        /// <summary>
        /// Set from B_Refno, the same column Parser uses for Id, so a freshly parsed Client has Id
        /// and ReferenceCode equal.
        /// </summary>
        public required System.String ReferenceCode
        {
            get => referenceCode;
            init => referenceCode = value;
        }

        readonly System.String firstName;
        /// <summary>
        /// FirstName, LastName and Initials come from B_Forename, B_Surname and B_Initials.
        /// </summary>
        public required System.String FirstName
        {
            get => firstName;
            init => firstName = value;
        }

        readonly System.String lastName;
        public required System.String LastName
        {
            get => lastName;
            init => lastName = value;
        }

        readonly System.String initials;
        public required System.String Initials
        {
            get => initials;
            init => initials = value;
        }

        readonly System.String referenceCode2;
        /// <summary>
        /// Read from B_Refno2, a column separate from the one that feeds Id.
        /// </summary>
        public required System.String ReferenceCode2
        {
            get => referenceCode2;
            init => referenceCode2 = value;
        }

        readonly System.String addressLine1;
        /// <summary>
        /// Address_Line1 to Address_Line6 map to B_Address1 to B_Address6 in order, and
        /// Address_PostalCode comes from B_PostCode.
        /// </summary>
        public required System.String Address_Line1
        {
            get => addressLine1;
            init => addressLine1 = value;
        }

        readonly System.String addressLine2;
        public required System.String Address_Line2
        {
            get => addressLine2;
            init => addressLine2 = value;
        }

        readonly System.String addressLine3;
        public required System.String Address_Line3
        {
            get => addressLine3;
            init => addressLine3 = value;
        }

        readonly System.String addressLine4;
        public required System.String Address_Line4
        {
            get => addressLine4;
            init => addressLine4 = value;
        }

        readonly System.String addressLine5;
        public required System.String Address_Line5
        {
            get => addressLine5;
            init => addressLine5 = value;
        }

        readonly System.String addressLine6;
        public required System.String Address_Line6
        {
            get => addressLine6;
            init => addressLine6 = value;
        }

        readonly System.String addressPostalCode;
        public required System.String Address_PostalCode
        {
            get => addressPostalCode;
            init => addressPostalCode = value;
        }

        readonly System.String prefix;
        /// <summary>
        /// Prefix is read from the B_Salutation column, and Title from B_Title.
        /// </summary>
        public required System.String Prefix
        {
            get => prefix;
            init => prefix = value;
        }

        readonly System.String title;
        public required System.String Title
        {
            get => title;
            init => title = value;
        }

        /// <summary>
        /// Holds eight entries in a fixed order. Indexes 0 to 6 come from B_QCKNote1 to B_QCKNote7,
        /// and index 7 comes from B_SDXRef, so QuickNotes[7] is the B_SDXRef value.
        /// </summary>
        readonly ImmutableArray<System.String> quickNotes;
        public required ImmutableArray<System.String> QuickNotes
        {
            get => quickNotes;
            init => quickNotes = value;
        }

        /// <summary>
        /// Raw text of B_BClass. It is stored, printed and compared independently of Type, which
        /// Parser builds from the TYPE column through ClientTypes.Parse.
        /// </summary>
        readonly System.String clientType;
        public required System.String ClientType
        {
            get => clientType;
            init => clientType = value;
        }

        readonly System.String phoneHome;
        /// <summary>
        /// Phone_Home, Phone_Work and Phone_Fax come from B_TelNoHome, B_TelNoWork and B_TelNoFAX.
        /// </summary>
        public required System.String Phone_Home
        {
            get => phoneHome;
            init => phoneHome = value;
        }

        readonly System.String phoneWork;
        public required System.String Phone_Work
        {
            get => phoneWork;
            init => phoneWork = value;
        }

        readonly System.String phoneFax;
        public required System.String Phone_Fax
        {
            get => phoneFax;
            init => phoneFax = value;
        }

        readonly ClientType type;
        public required ClientType Type
        {
            get => type;
            init => type = value;
        }

        readonly System.String email;
        /// <summary>
        /// Read from B_EMailAddress, while WebAddress is read from B_WWWAddress.
        /// </summary>
        public required System.String Email
        {
            get => email;
            init => email = value;
        }

        readonly System.String phoneMobile;
        /// <summary>
        /// Filled from the B_TelNoCar column.
        /// </summary>
        public required System.String Phone_Mobile
        {
            get => phoneMobile;
            init => phoneMobile = value;
        }

        readonly System.Nullable<System.DateTime> customDateOfBirth;
        /// <summary>
        /// The only nullable value member. Parser reads P_DOB with TryParseDateTime and passes the
        /// result through OldIsNull(null), without the throwExceptions flag the string columns use.
        /// </summary>
        public required System.Nullable<System.DateTime> Custom_DateOfBirth
        {
            get => customDateOfBirth;
            init => customDateOfBirth = value;
        }

        readonly System.String customNationalInsuranceNumber;
        /// <summary>
        /// The Custom_ properties draw on the P_ and S_ columns (S_NatInsNo, S_Passport,
        /// S_DLicenceNo), while every other property comes from a B_ column or TYPE.
        /// </summary>
        public required System.String Custom_NationalInsuranceNumber
        {
            get => customNationalInsuranceNumber;
            init => customNationalInsuranceNumber = value;
        }

        readonly System.String webAddress;
        public required System.String WebAddress
        {
            get => webAddress;
            init => webAddress = value;
        }

        readonly System.String addressDx;
        /// <summary>
        /// Read from B_DXNo, and Phone_Direct below comes from B_TelNoDirect.
        /// </summary>
        public required System.String Address_Dx
        {
            get => addressDx;
            init => addressDx = value;
        }

        readonly System.String phoneDirect;
        public required System.String Phone_Direct
        {
            get => phoneDirect;
            init => phoneDirect = value;
        }

        readonly System.String customPassportNumber;
        public required System.String Custom_PassportNumber
        {
            get => customPassportNumber;
            init => customPassportNumber = value;
        }

        readonly System.String customDriversLicenseNumber;
        public required System.String Custom_DriversLicenseNumber
        {
            get => customDriversLicenseNumber;
            init => customDriversLicenseNumber = value;
        }

        /// <summary>
        /// Record equality compares EqualityContract, so returning typeof(Client) keeps a Client
        /// unequal to an instance of any record derived from it.
        /// </summary>
        protected override System.Type EqualityContract => typeof(Client);

        /// <summary>
        /// Adds nothing to the debugger display beyond what the base builds into Builder, unlike
        /// ClientSource, which appends Subject.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder
          );

        /// <summary>
        /// Maps one reader row to a Client in a single object initializer. Every property is
        /// required, so leaving one out of this initializer is a compile error. Each string column
        /// is read with throwExceptions: true, and Type goes through Context.Type and
        /// ClientTypes.Parse. Every column name used here appears in the SELECT list in ListAsync.
        /// ImmutableCollectionsMarshal.AsImmutableArray wraps the local quick-notes array without
        /// copying it, and the wrapper stays immutable because nothing else holds a reference to
        /// that array.
        /// </summary>
        static Client Parser(System.Data.DataReaderParserContext Context) => new Client()
        {
          Id = Context.TryParseString("B_Refno", throwExceptions: true),
          ReferenceCode = Context.TryParseString("B_Refno", throwExceptions: true),
          FirstName = Context.TryParseString("B_Forename", throwExceptions: true),
          LastName = Context.TryParseString("B_Surname", throwExceptions: true),
          Initials = Context.TryParseString("B_Initials", throwExceptions: true),
          ReferenceCode2 = Context.TryParseString("B_Refno2", throwExceptions: true),
          Address_Line1 = Context.TryParseString("B_Address1", throwExceptions: true),
          Address_Line2 = Context.TryParseString("B_Address2", throwExceptions: true),
          Address_Line3 = Context.TryParseString("B_Address3", throwExceptions: true),
          Address_Line4 = Context.TryParseString("B_Address4", throwExceptions: true),
          Address_Line5 = Context.TryParseString("B_Address5", throwExceptions: true),
          Address_Line6 = Context.TryParseString("B_Address6", throwExceptions: true),
          Address_PostalCode = Context.TryParseString("B_PostCode", throwExceptions: true),
          Prefix = Context.TryParseString("B_Salutation", throwExceptions: true),
          Title = Context.TryParseString("B_Title", throwExceptions: true),
          QuickNotes = ImmutableCollectionsMarshal.AsImmutableArray(new System.String[]
          {
            Context.TryParseString("B_QCKNote1", throwExceptions: true),
            Context.TryParseString("B_QCKNote2", throwExceptions: true),
            Context.TryParseString("B_QCKNote3", throwExceptions: true),
            Context.TryParseString("B_QCKNote4", throwExceptions: true),
            Context.TryParseString("B_QCKNote5", throwExceptions: true),
            Context.TryParseString("B_QCKNote6", throwExceptions: true),
            Context.TryParseString("B_QCKNote7", throwExceptions: true),
            Context.TryParseString("B_SDXRef",
              throwExceptions: true)
          }),
          ClientType = Context.TryParseString("B_BClass", throwExceptions: true),
          Phone_Home = Context.TryParseString("B_TelNoHome", throwExceptions: true),
          Phone_Work = Context.TryParseString("B_TelNoWork", throwExceptions: true),
          Phone_Fax = Context.TryParseString("B_TelNoFAX", throwExceptions: true),
          Type = ClientTypes.Parse(Context.Type("TYPE")),
          Email = Context.TryParseString("B_EMailAddress", throwExceptions: true),
          Phone_Mobile = Context.TryParseString("B_TelNoCar", throwExceptions: true),
          Custom_DateOfBirth = Context.TryParseDateTime("P_DOB").OldIsNull(null),
          Custom_NationalInsuranceNumber = Context.TryParseString("S_NatInsNo", throwExceptions: true),
          WebAddress = Context.TryParseString("B_WWWAddress", throwExceptions: true),
          Phone_Direct = Context.TryParseString("B_TelNoDirect", throwExceptions: true),
          Address_Dx = Context.TryParseString("B_DXNo", throwExceptions: true),
          Custom_PassportNumber = Context.TryParseString("S_Passport", throwExceptions: true),
          Custom_DriversLicenseNumber = Context.TryParseString("S_DLicenceNo",
              throwExceptions: true)
        };

        /// <summary>
        /// Streams Client records from dbo.Client. The SQL text and Parser go to
        /// LegacyParser.ListAsync together with the connection string, connection type and
        /// cancellation token. The query has no ORDER BY, so rows arrive in whatever order the
        /// database returns them.
        /// </summary>
        public static System.Collections.Generic.IAsyncEnumerable<Client> ListAsync(
            string ConnectionString,
            UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default) => 
            UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, /*lang=sql*/ "" +
                    @"SELECT [P_Refno], [B_Refno], [B_Forename], [B_Surname], [B_Initials], [B_Refno2], [B_Address1], [B_Address2], [B_Address3], [B_Address4], [B_Address5], [B_Address6], [B_PostCode], [B_Salutation], [B_Title], [B_QCKNote1], [B_QCKNote2], [B_QCKNote3], [B_QCKNote4], [B_QCKNote5], [B_QCKNote6], [B_QCKNote7], [B_SDXRef], [B_BClass], [B_TelNoHome], [B_TelNoWork], [B_TelNoFAX], [TYPE], [B_EMailAddress], [B_TelNoCar], [P_DOB], [S_NatInsNo], [B_WWWAddress], [B_TelNoDirect], [B_DXNo], [S_Passport], [S_DLicenceNo]" +
                    @" FROM [dbo].[Client]" +
                    @"",
              Token);

        /// <summary>
        /// Produces text shaped like "Client { base members, ReferenceCode = R1, ... }".
        /// PrintMembers fills the middle, and because it returns true a space always precedes the
        /// closing brace.
        /// </summary>
        public override System.String ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(/*lang=c#-format*/ "Client");
            builder.Append(" { ");
            if (PrintMembers(builder)) builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends each member as "Name = value" in declaration order, after the base members and a
        /// comma when base.PrintMembers reports it wrote something. Strings are cast to object so
        /// the Append(object) overload runs, which appends nothing for null, so a null field prints
        /// as "Name = " with no value.
        /// </summary>
        protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
              builder.Append(", ");
            builder.Append(/*lang=c#-format*/ "" +
                    "ReferenceCode" +
                    " = ");
            // The first own member has no leading comma because the separator after the base
            // members was added above.
            builder.Append((System.Object?)ReferenceCode);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "FirstName" +
                    " = ");
            builder.Append((System.Object?)FirstName);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "LastName" +
                    " = ");
            builder.Append((System.Object?)LastName);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Initials" +
                    " = ");
            builder.Append((System.Object?)Initials);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "ReferenceCode2" +
                    " = ");
            builder.Append((System.Object?)ReferenceCode2);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line1" +
                    " = ");
            builder.Append((System.Object?)Address_Line1);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line2" +
                    " = ");
            builder.Append((System.Object?)Address_Line2);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line3" +
                    " = ");
            builder.Append((System.Object?)Address_Line3);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line4" +
                    " = ");
            builder.Append((System.Object?)Address_Line4);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line5" +
                    " = ");
            builder.Append((System.Object?)Address_Line5);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Line6" +
                    " = ");
            builder.Append((System.Object?)Address_Line6);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_PostalCode" +
                    " = ");
            builder.Append((System.Object?)Address_PostalCode);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Prefix" +
                    " = ");
            builder.Append((System.Object?)Prefix);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Title" +
                    " = ");
            builder.Append((System.Object?)Title);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "QuickNotes" +
                    " = ");
            builder.Append(QuickNotes.ToString());
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "ClientType" +
                    " = ");
            // Reads the string ClientType property taken from B_BClass, not the Type member.
            builder.Append((System.Object?)this.ClientType);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Phone_Home" +
                    " = ");
            builder.Append((System.Object?)Phone_Home);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Phone_Work" +
                    " = ");
            builder.Append((System.Object?)Phone_Work);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Phone_Fax" +
                    " = ");
            builder.Append((System.Object?)Phone_Fax);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Type" +
                    " = ");
            builder.Append(Type.ToString());
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Email" +
                    " = ");
            builder.Append((System.Object?)Email);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Phone_Mobile" +
                    " = ");
            builder.Append((System.Object?)Phone_Mobile);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Custom_DateOfBirth" +
                    " = ");
            // Nullable<DateTime>.ToString returns an empty string when there is no value, so a
            // missing birth date prints as nothing after "Custom_DateOfBirth = ". A present date
            // is formatted with the current culture.
            builder.Append(Custom_DateOfBirth.ToString());
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Custom_NationalInsuranceNumber" +
                    " = ");
            builder.Append((System.Object?)Custom_NationalInsuranceNumber);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "WebAddress" +
                    " = ");
            builder.Append((System.Object?)WebAddress);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Address_Dx" +
                    " = ");
            builder.Append((System.Object?)Address_Dx);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Phone_Direct" +
                    " = ");
            builder.Append((System.Object?)Phone_Direct);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Custom_PassportNumber" +
                    " = ");
            builder.Append((System.Object?)Custom_PassportNumber);
            builder.Append(/*lang=c#-format*/ "" +
                    ", " +
                    "Custom_DriversLicenseNumber" +
                    " = ");
            builder.Append((System.Object?)Custom_DriversLicenseNumber);
            // Always true, which ToString relies on to add the space before its closing brace.
            return true;
        }

        /// <summary>
        /// Folds base.GetHashCode and every field, in declaration order, with hash = hash *
        /// -1521134295 + fieldHash. The products overflow and wrap unless the build enables checked
        /// arithmetic. A null string contributes 0, so a base hash of 1 with a null referenceCode
        /// gives 1 * -1521134295 + 0 = -1521134295 after the first step. The field set must match
        /// Equals so that equal records hash alike, and reordering fields changes every hash.
        /// </summary>
        public override System.Int32 GetHashCode() => (((((((((((((((((((((((((((((
          base.GetHashCode() * -1521134295 +
          System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(referenceCode)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(firstName)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(lastName)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(initials)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(referenceCode2)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine1)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine2)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine3)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine4)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine5)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressLine6)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressPostalCode)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(prefix)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(title)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<ImmutableArray<System.String>>.Default.GetHashCode(quickNotes)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(clientType)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(phoneHome)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(phoneWork)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(phoneFax)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<ClientType>.Default.GetHashCode(type)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(email)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(phoneMobile)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.GetHashCode(customDateOfBirth)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(customNationalInsuranceNumber)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(webAddress)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(addressDx)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(phoneDirect)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(customPassportNumber)) *
            -1521134295 + System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(customDriversLicenseNumber));

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, a record equals itself at once. Otherwise
        /// base.Equals must hold, and then each field is compared in declaration order, stopping at
        /// the first mismatch. The field checks read other's fields directly and run only after
        /// base.Equals returns true. Strings compare ordinally and case-sensitively. QuickNotes
        /// compares by the identity of the wrapped array: a with-copy shares that array and
        /// matches, but two Clients parsed from identical rows each get their own array and do not.
        /// </summary>
        public virtual System.Boolean Equals(Client? other) => (object)this == other || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.String>
          ?)other) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(referenceCode, other.referenceCode) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(firstName,
              other.firstName) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(lastName,
          other.lastName) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(initials,
          other.initials) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(referenceCode2,
          other.referenceCode2) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine1,
          other.addressLine1) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine2,
          other.addressLine2) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine3,
          other.addressLine3) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine4,
          other.addressLine4) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine5,
          other.addressLine5) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressLine6,
          other.addressLine6) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressPostalCode,
          other.addressPostalCode) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(prefix,
          other.prefix) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(title,
          other.title) && System.Collections.Generic.EqualityComparer<ImmutableArray<System.String>>.Default.Equals(quickNotes,
          other.quickNotes) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(clientType,
          other.clientType) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(phoneHome,
          other.phoneHome) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(phoneWork,
          other.phoneWork) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(phoneFax,
          other.phoneFax) && System.Collections.Generic.EqualityComparer<ClientType>.Default.Equals(type,
          other.type) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(email,
          other.email) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(phoneMobile,
          other.phoneMobile) && System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.Equals(customDateOfBirth,
          other.customDateOfBirth) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(customNationalInsuranceNumber,
          other.customNationalInsuranceNumber) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(webAddress,
          other.webAddress) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(addressDx,
          other.addressDx) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(phoneDirect,
          other.phoneDirect) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(customPassportNumber,
          other.customPassportNumber) && System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(customDriversLicenseNumber,
          other.customDriversLicenseNumber);

        /// <summary>
        /// Used by with expressions. It copies every backing field from original after the base
        /// copy, and [SetsRequiredMembers] lets it run without an initializer for the required
        /// properties. The copy is shallow, so quickNotes shares the same underlying array.
        /// </summary>
        [SetsRequiredMembers]
        protected Client(Client original) : base(original)
        {
          referenceCode = original.referenceCode;
          firstName = original.firstName;
          lastName = original.lastName;
          initials = original.initials;
          referenceCode2 = original.referenceCode2;
          addressLine1 = original.addressLine1;
          addressLine2 = original.addressLine2;
          addressLine3 = original.addressLine3;
          addressLine4 = original.addressLine4;
          addressLine5 = original.addressLine5;
          addressLine6 = original.addressLine6;
          addressPostalCode = original.addressPostalCode;
          prefix = original.prefix;
          title = original.title;
          quickNotes = original.quickNotes;
          clientType = original.clientType;
          phoneHome = original.phoneHome;
          phoneWork = original.phoneWork;
          phoneFax = original.phoneFax;
          type = original.type;
          email = original.email;
          phoneMobile = original.phoneMobile;
          customDateOfBirth = original.customDateOfBirth;
          customNationalInsuranceNumber = original.customNationalInsuranceNumber;
          webAddress = original.webAddress;
          addressDx = original.addressDx;
          phoneDirect = original.phoneDirect;
          customPassportNumber = original.customPassportNumber;
          customDriversLicenseNumber = original.customDriversLicenseNumber;
        }

        /// <summary>
        /// Leaves every field unset, so callers must supply each required property in an object
        /// initializer, as Parser does.
        /// </summary>
        public Client()
        {
        }
    }
}
