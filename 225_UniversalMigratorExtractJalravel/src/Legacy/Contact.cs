/*
 * Reads the [dbo].[Contact] table into Contact records through LegacyParser.ListAsync, with Parser
 * mapping each row by column ordinal to the SELECT list in ListAsync. Several names differ between
 * the table and the record: Category becomes CategoryName, Displayname becomes DisplayName and
 * LicenceNumber becomes LicenseNumber. The query has no filter, so every row of the table is read.
 * ToString, PrintMembers, GetHashCode and Equals each cover the same five members, and all of them
 * must be kept in step when a member is added.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record Contact : LegacyRecord<long>, IEquatable<Contact>
    {
        public required string      CategoryName        { get;init; }
        public required long?       ContactCategoryId   { get;init; }
        public required string      DisplayName         { get;init; }
        public required long        EntityLinkId        { get;init; }
        public required string      LicenseNumber       { get;init; }

        /// <summary>
        /// The debugger shows DisplayName as the record's data, which is taken from the
        /// [Displayname] column at ordinal 3.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(DisplayName);
        }

        protected override Type EqualityContract => typeof(Contact);

        /// <summary>
        /// ContactCategoryId passes through ZeroOrLessIsNull. EntityLinkId is not nullable and
        /// keeps whatever TryParseLong returns for ordinal 4, without that step. Ordinals 1 to 5
        /// must match the numbered columns of the query, so reordering the SELECT means renumbering
        /// every read here.
        /// </summary>
        static Contact Parser(DataReaderParserContext Context)
        {
            return new Contact
            {
                Id = Context.Id(),
                CategoryName = Context.TryParseString(1, true),
                ContactCategoryId = Context.TryParseLong(2).ZeroOrLessIsNull(),
                DisplayName = Context.TryParseString(3, true),
                EntityLinkId = Context.TryParseLong(4),
                LicenseNumber = Context.TryParseString(5, true),
            };
        }

        /// <summary>
        /// Passes the query and Parser to LegacyParser.ListAsync along with the caller's connection
        /// string, connection type and cancellation token.
        /// </summary>
        public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string _query = """
                SELECT
                     [Id]           --0
                    ,[Category]     --1
                    ,[CategoryId]   --2
                    ,[Displayname]  --3
                    ,[EntityLinkId] --4
                    ,[LicenceNumber] --5
                FROM [dbo].[Contact]
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, _query, Token);
        }

        public override string ToString()
        {
            StringBuilder _builder = new StringBuilder();

            _builder.Append("Contact");
            _builder.Append(" { ");
            if (PrintMembers(_builder))
                _builder.Append(' ');
            _builder.Append('}');

            return _builder.ToString();
        }

        /// <summary>
        /// Appends the five members after the base output and always returns true, so ToString ends
        /// with " }". A null ContactCategoryId prints as an empty value, giving "ContactCategoryId
        /// = , ".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append("CategoryName");
            builder.Append(" = ");
            builder.Append(this.CategoryName);
            builder.Append(", ");

            builder.Append("ContactCategoryId");
            builder.Append(" = ");
            builder.Append(this.ContactCategoryId.ToString());
            builder.Append(", ");

            builder.Append("DisplayName");
            builder.Append(" = ");
            builder.Append(this.DisplayName);
            builder.Append(", ");

            builder.Append("EntityLinkId");
            builder.Append(" = ");
            builder.Append(this.EntityLinkId.ToString());
            builder.Append(", ");

            builder.Append("LicenseNumber");
            builder.Append(" = ");
            builder.Append(this.LicenseNumber);

            return true;
        }

        /// <summary>
        /// Mixes the base hash with each member in the order Equals checks them. EntityLinkId uses
        /// the plain long comparer because it is not nullable.
        /// </summary>
        public override int GetHashCode()
        {
            const int _factor = -1521134295;
            int _hash = base.GetHashCode();
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.CategoryName);
            _hash = _hash * _factor + EqualityComparer<long?>.Default.GetHashCode(this.ContactCategoryId);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.DisplayName);
            _hash = _hash * _factor + EqualityComparer<long>.Default.GetHashCode(this.EntityLinkId);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.LicenseNumber);

            return _hash;
        }

        /// <summary>
        /// Reference equality short-circuits. Otherwise the base must match before the five members
        /// are compared, and the strings are compared by ordinal content.
        /// </summary>
        public virtual bool Equals(Contact? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                 && EqualityComparer<string>.Default.Equals(this.CategoryName, other.CategoryName)
                 && EqualityComparer<long?>.Default.Equals(this.ContactCategoryId, other.ContactCategoryId)
                 && EqualityComparer<string>.Default.Equals(this.DisplayName, other.DisplayName)
                 && EqualityComparer<long>.Default.Equals(this.EntityLinkId, other.EntityLinkId)
                 && EqualityComparer<string>.Default.Equals(this.LicenseNumber, other.LicenseNumber));
        }
    }
}
