/*
 * Reads user and vehicle rows from a legacy database into immutable records. Each record's
 * ListAsync passes a fixed SQL query and its private static Parser to LegacyParser.ListAsync and
 * returns the resulting async stream. Parser maps columns to properties by column name, and some
 * values go through ZeroIsNull, DefaultIsNull or OldIsNull first. Each record writes out its own
 * ToString, PrintMembers, GetHashCode, Equals and copy constructor, so a new property must be
 * added to every one of them. The extension class supplies ParseContactKind, which Vehicle.Parser
 * uses, and an IsBlank test for PracticeAreaBase.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// One row of the users table. Id and the created/updated audit fields belong to LegacyBase;
    /// Parser sets them together with the three properties declared here.
    /// </summary>
    record User : LegacyBase
    {
        required public Int64? PersonContactId { get; init; }
        required public Int64? OfficeId { get; init; }
        /// <summary>
        /// Filled from the WinUserName column, trimmed.
        /// </summary>
        required public String UserName { get; init; }

        /// <summary>
        /// Adds UserName to the data section that the base record builds for the debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(UserName);

        /// <summary>
        /// Reached only through ListAsync. Column names differ from property names, for example
        /// LastChangedBy becomes Updated_ById. OfficeID goes through DefaultIsNull, while Vehicle's
        /// ids go through ZeroIsNull.
        /// </summary>
        static User Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong("id"),
                PersonContactId = Context.TryParseLong("PersonContactID"),
                OfficeId = Context.TryParseLong("OfficeID").DefaultIsNull(),
                UserName = Context.TryParseString("WinUserName", TrimString: true),
                Created_ById = Context.TryParseLong("CreatedBy"),
                Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
                Updated_ById = Context.TryParseLong("LastChangedBy"),
                Updated_At = Context.TryParseDateTime("LastChangedDate").OldIsNull()
            };

        /// <summary>
        /// Parsing is done by LegacyParser.ListAsync with this query and Parser, and Token is
        /// passed on to it.
        /// </summary>
        public static IAsyncEnumerable<User> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // The inner join drops users that have no matching contact or whose contact has
            // another CompanyType. Only users.* is selected, so the "id" column that Parser reads
            // is the user's id and not the contact's.
            const String SQL = @"SELECT
                users.*
            FROM users
                JOIN contact ON users.PersonContactID = contact.id
            WHERE contact.CompanyType = 1";

            return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                SQL,
                Token);
        }

        /// <summary>
        /// Produces text such as "User { &lt;base members&gt;, PersonContactId = 5, OfficeId = ,
        /// UserName = jdoe }". A null OfficeId prints as nothing because a Nullable with no value
        /// gives an empty string. The space before the closing brace is added because PrintMembers
        /// returns true.
        /// </summary>
        public override String ToString()
        {
            StringBuilder Builder = new();

            Builder.Append("User");
            Builder.Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <summary>
        /// Base members come first, and the ", " separator is added only when the base wrote
        /// something. This method always returns true, which ToString relies on to add its trailing
        /// space.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append($"{nameof(PersonContactId)} = ");
            builder.Append(PersonContactId.ToString());
            builder.Append($", {nameof(OfficeId)} = ");
            builder.Append(OfficeId.ToString());
            builder.Append($", {nameof(UserName)} = ");
            builder.Append(UserName);
            return true;
        }

        /// <summary>
        /// Starts from the base hash, then for each member in declaration order multiplies the
        /// running value by -1521134295 and adds that member's hash. It must cover the same members
        /// as Equals so that equal users hash alike.
        /// </summary>
        public override Int32 GetHashCode()
            => (((((base.GetHashCode() * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(PersonContactId)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(OfficeId)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(UserName);

        /// <summary>
        /// Returns true at once for the same reference. Otherwise other's members are read only
        /// after base.Equals(other) returns true, so that base check must reject null.
        /// </summary>
        public virtual Boolean Equals(User? other) => 
            ((Object)this == other) || (base.Equals(other) && EqualityComparer<Int64?>.Default.Equals(PersonContactId, other.PersonContactId) && EqualityComparer<Int64?>.Default.Equals(OfficeId, other.OfficeId) && EqualityComparer<String>.Default.Equals(UserName, other.UserName));

        /// <summary>
        /// Copy constructor used by with-expressions. SetsRequiredMembers lets it build a User
        /// without an initializer for the required properties, because it copies them after the
        /// base constructor copies the base members.
        /// </summary>
        [SetsRequiredMembers]
        protected User(User original) : base(original)
            => (PersonContactId, OfficeId, UserName) = (original.PersonContactId, original.OfficeId, original.UserName);
        /// <summary>
        /// Used by Parser's object initializer, which must set every required property.
        /// </summary>
        public User() { }
    }

    /// <summary>
    /// One row of the vehicle table. The owner, registrant and operator are each stored as a
    /// ContactKind plus an optional contact id.
    /// </summary>
    record Vehicle : LegacyBase
    {
        required public Int64? MatterId { get; init; }
        required public Boolean PlaintifIsOwner { get; init; }
        required public ContactKind OwnerContactKind { get; init; }
        required public Int64? OwnerContactId { get; init; }
        required public ContactKind RegistrantKind { get; init; }
        required public Int64? RegistrantContactId { get; init; }
        required public ContactKind OperatorContactKind { get; init; }
        /// <summary>
        /// Filled from the OperatorContactID column. This property name is used as written in every
        /// member below.
        /// </summary>
        required public Int64? OpeatorContactId { get; init; }
        required public String LicenseNumber { get; init; }
        required public Int64? LicenseStateId { get; init; }
        required public DateOnly? LicenseExpires_At { get; init; }
        required public Int64? MakeId { get; init; }
        required public String ModelYear { get; init; }
        required public Int64? ModelId { get; init; }
        required public Int64? BodyTypeId { get; init; }
        required public String Color { get; init; }
        /// <summary>
        /// Filled from the RegNbr column; the table has no column named VIN.
        /// </summary>
        required public String VIN { get; init; }
        required public String Comment { get; init; }

        /// <summary>
        /// The doubled braces leave a literal {result} placeholder in the text "MatterId:
        /// {result}", which is passed with MatterId to the postfix section.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Postfix.AddExpression(MatterId, $"{nameof(MatterId)}: {{result}}");

        /// <summary>
        /// Party kinds go through ParseContactKind. Optional ids go through ZeroIsNull, and dates
        /// go through OldIsNull. MatterId and the audit ids are taken as parsed, with no filter.
        /// </summary>
        static Vehicle Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong("id"),
                MatterId = Context.TryParseLong("MatterID"),
                PlaintifIsOwner = Context.TryParseBool("PlaintiffIsOwner"),
                OwnerContactKind = Context.ParseContactKind("OwnerIsPerson"),
                OwnerContactId = Context.TryParseLong("OwnerContactID").ZeroIsNull(),
                RegistrantKind = Context.ParseContactKind("RegistrantIsPerson"),
                RegistrantContactId = Context.TryParseLong("RegistrantContactID").ZeroIsNull(),
                OperatorContactKind = Context.ParseContactKind("OperatorIsPerson"),
                OpeatorContactId = Context.TryParseLong("OperatorContactID").ZeroIsNull(),
                LicenseNumber = Context.TryParseString("License", TrimString: true),
                LicenseStateId = Context.TryParseLong("LicenseState").ZeroIsNull(),
                LicenseExpires_At = Context.TryParseDateOnly("LicenseExpires").OldIsNull(),
                MakeId = Context.TryParseLong("MakeID").ZeroIsNull(),
                ModelYear = Context.TryParseString("ModelYear", TrimString: true),
                ModelId = Context.TryParseLong("ModelID").ZeroIsNull(),
                BodyTypeId = Context.TryParseLong("BodyTypeID").ZeroIsNull(),
                Color = Context.TryParseString("Color", TrimString: true),
                VIN = Context.TryParseString("RegNbr", TrimString: true),
                Comment = Context.TryParseString("Comment", TrimString: true),
                Created_ById = Context.TryParseLong("CreatedBy"),
                Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
                Updated_ById = Context.TryParseLong("LastChangedBy"),
                Updated_At = Context.TryParseDateTime("LastChangedDate").OldIsNull()
            };

        public static IAsyncEnumerable<Vehicle> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // Has no WHERE clause, so every vehicle row is read whatever its matter or contacts.
            const String SQL = @"SELECT
                vehicle.*
            FROM vehicle";

            return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                SQL,
                Token);
        }

        /// <summary>
        /// Same layout as User.ToString, with "Vehicle" as the prefix.
        /// </summary>
        public override String ToString()
        {
            StringBuilder Builder = new();

            Builder.Append("Vehicle");
            Builder.Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <summary>
        /// Writes members in declaration order. Strings are appended directly, so a null string
        /// prints as nothing, the same as a null nullable value.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append($"{nameof(MatterId)} = ");
            builder.Append(MatterId.ToString());
            builder.Append($", {nameof(PlaintifIsOwner)} = ");
            builder.Append(PlaintifIsOwner.ToString());
            builder.Append($", {nameof(OwnerContactKind)} = ");
            builder.Append(OwnerContactKind.ToString());
            builder.Append($", {nameof(OwnerContactId)} = ");
            builder.Append(OwnerContactId.ToString());
            builder.Append($", {nameof(RegistrantKind)} = ");
            builder.Append(RegistrantKind.ToString());
            builder.Append($", {nameof(RegistrantContactId)} = ");
            builder.Append(RegistrantContactId.ToString());
            builder.Append($", {nameof(OperatorContactKind)} = ");
            builder.Append(OperatorContactKind.ToString());
            builder.Append($", {nameof(OpeatorContactId)} = ");
            builder.Append(OpeatorContactId.ToString());
            builder.Append($", {nameof(LicenseNumber)} = ");
            builder.Append(LicenseNumber);
            builder.Append($", {nameof(LicenseStateId)} = ");
            builder.Append(LicenseStateId.ToString());
            builder.Append($", {nameof(LicenseExpires_At)} = ");
            builder.Append(LicenseExpires_At.ToString());
            builder.Append($", {nameof(MakeId)} = ");
            builder.Append(MakeId.ToString());
            builder.Append($", {nameof(ModelYear)} = ");
            builder.Append(ModelYear);
            builder.Append($", {nameof(ModelId)} = ");
            builder.Append(ModelId.ToString());
            builder.Append($", {nameof(BodyTypeId)} = ");
            builder.Append(BodyTypeId.ToString());
            builder.Append($", {nameof(Color)} = ");
            builder.Append(Color);
            builder.Append($", {nameof(VIN)} = ");
            builder.Append(VIN);
            builder.Append($", {nameof(Comment)} = ");
            builder.Append(Comment);
            return true;
        }

        /// <summary>
        /// Folds all 18 members in declaration order with the same multiply-and-add step as User. A
        /// member left out here but compared in Equals would still be correct, but it would weaken
        /// the hash.
        /// </summary>
        public override Int32 GetHashCode()
            => (((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(MatterId)) * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(PlaintifIsOwner)) * -1521134295) + EqualityComparer<ContactKind>.Default.GetHashCode(OwnerContactKind)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(OwnerContactId)) * -1521134295) + EqualityComparer<ContactKind>.Default.GetHashCode(RegistrantKind)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(RegistrantContactId)) * -1521134295) + EqualityComparer<ContactKind>.Default.GetHashCode(OperatorContactKind)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(OpeatorContactId)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(LicenseNumber)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(LicenseStateId)) * -1521134295) + EqualityComparer<DateOnly?>.Default.GetHashCode(LicenseExpires_At)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(MakeId)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(ModelYear)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(ModelId)) * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(BodyTypeId)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(Color)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(VIN)) * -1521134295) + EqualityComparer<String>.Default.GetHashCode(Comment);

        /// <summary>
        /// Compares the 18 members after the reference shortcut and the base check, stopping at the
        /// first difference. Like User.Equals, it relies on base.Equals rejecting null before
        /// other's members are read.
        /// </summary>
        public virtual Boolean Equals(Vehicle? other) => 
            ((Object)this == other) || (base.Equals(other) && EqualityComparer<Int64?>.Default.Equals(MatterId, other.MatterId) && EqualityComparer<Boolean>.Default.Equals(PlaintifIsOwner, other.PlaintifIsOwner) && EqualityComparer<ContactKind>.Default.Equals(OwnerContactKind, other.OwnerContactKind) && EqualityComparer<Int64?>.Default.Equals(OwnerContactId, other.OwnerContactId) && EqualityComparer<ContactKind>.Default.Equals(RegistrantKind, other.RegistrantKind) && EqualityComparer<Int64?>.Default.Equals(RegistrantContactId, other.RegistrantContactId) && EqualityComparer<ContactKind>.Default.Equals(OperatorContactKind, other.OperatorContactKind) && EqualityComparer<Int64?>.Default.Equals(OpeatorContactId, other.OpeatorContactId) && EqualityComparer<String>.Default.Equals(LicenseNumber, other.LicenseNumber) && EqualityComparer<Int64?>.Default.Equals(LicenseStateId, other.LicenseStateId) && EqualityComparer<DateOnly?>.Default.Equals(LicenseExpires_At, other.LicenseExpires_At) && EqualityComparer<Int64?>.Default.Equals(MakeId, other.MakeId) && EqualityComparer<String>.Default.Equals(ModelYear, other.ModelYear) && EqualityComparer<Int64?>.Default.Equals(ModelId, other.ModelId) && EqualityComparer<Int64?>.Default.Equals(BodyTypeId, other.BodyTypeId) && EqualityComparer<String>.Default.Equals(Color, other.Color) && EqualityComparer<String>.Default.Equals(VIN, other.VIN) && EqualityComparer<String>.Default.Equals(Comment, other.Comment));

        /// <summary>
        /// The two tuples are matched by position, so adding a member means inserting it at the
        /// same place on both sides. A mismatch would copy a value into the wrong property wherever
        /// the types agree.
        /// </summary>
        [SetsRequiredMembers]
        protected Vehicle(Vehicle original) : base(original)
            => (MatterId, PlaintifIsOwner, OwnerContactKind, OwnerContactId, RegistrantKind, RegistrantContactId, OperatorContactKind, OpeatorContactId, LicenseNumber, LicenseStateId, LicenseExpires_At, MakeId, ModelYear, ModelId, BodyTypeId, Color, VIN, Comment) = (original.MatterId, original.PlaintifIsOwner, original.OwnerContactKind, original.OwnerContactId, original.RegistrantKind, original.RegistrantContactId, original.OperatorContactKind, original.OpeatorContactId, original.LicenseNumber, original.LicenseStateId, original.LicenseExpires_At, original.MakeId, original.ModelYear, original.ModelId, original.BodyTypeId, original.Color, original.VIN, original.Comment);
        public Vehicle() { }
    }

    /// <summary>
    /// Parsing helpers used by the records above; IsBlank is the one not used in this document.
    /// </summary>
    static class __DataReaderExtensions
    {
        /// <summary>
        /// Returns true only when both Subject and ReferenceCode are blank; a record with either
        /// one set counts as not blank.
        /// </summary>
        public static Boolean IsBlank(this PracticeAreaBase This) =>
            This.Subject.IsBlank() && This.ReferenceCode.IsBlank();

        /// <summary>
        /// Maps a numeric flag column to a ContactKind. A missing value, or one that ZeroIsNull
        /// turns into null, gives Unknown. The value 2 gives Company, while 1 and any other number,
        /// for example 3 or -1, give Person.
        /// </summary>
        public static ContactKind ParseContactKind(
            this DataReaderParserContext Context,
            String FieldName) =>
            Context.TryParseLong(FieldName).ZeroIsNull() switch
            {
                null => ContactKind.Unknown,
                1 => ContactKind.Person,
                2 => ContactKind.Company,
                _ => ContactKind.Person,
            };
    }
}
