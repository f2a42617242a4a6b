/*
 * Holds one postal address read from the legacy database: the contact it belongs to, an address
 * label id, a primary flag and five text parts. ListAsync passes the static Parser and a stored
 * command text to __CustomParser.ListAsync. Parser fills every required property from a
 * DataReaderParserContext in a single object initializer. The remaining members extend the base
 * record's equality, hashing, debugger display, text output and copying with the eight fields
 * declared here. Each override calls the base version first.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Data.Common;
    using UniversalMigrator.Extract.Fentenia.Properties;
    using UniversalMigrator.Storage;
    using global::System.ComponentModel;
    
    
    /// <summary>
    /// Id and the base equality, hashing and printing come from LegacyRecord&lt;long&gt;. This
    /// record only layers its own fields on top of those base results.
    /// </summary>
    internal record PostalAddress : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        /// <summary>
        /// The backing fields are written once through the init accessors. Equals, GetHashCode and
        /// the copy constructor read these fields directly rather than going through the
        /// properties.
        /// </summary>
        private readonly long contactId;
        
        private readonly long addressLabelId;
        
        private readonly bool isPrimary;
        
        private readonly string street;
        
        private readonly string city;
        
        private readonly string state;
        
        private readonly string country;
        
        private readonly string zip;
        
        /// <summary>
        /// Identifies this exact type for record equality, so any subclass needs its own override.
        /// </summary>
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(PostalAddress);
            }
        }
        
        /// <summary>
        /// Required and init-only, so an object initializer must set it (as Parser does) and it
        /// cannot change afterwards.
        /// </summary>
        public required long ContactId
        {
            get
            {
                return this.contactId;
            }
            init
            {
                this.contactId = value;
            }
        }
        
        /// <summary>
        /// Parser reads this with the same column key that PostalAddressLabelLexicon.Parser uses
        /// for ForItemId.
        /// </summary>
        public required long AddressLabelId
        {
            get
            {
                return this.addressLabelId;
            }
            init
            {
                this.addressLabelId = value;
            }
        }
        
        public required bool IsPrimary
        {
            get
            {
                return this.isPrimary;
            }
            init
            {
                this.isPrimary = value;
            }
        }
        
        public required string Street
        {
            get
            {
                return this.street;
            }
            init
            {
                this.street = value;
            }
        }
        
        public required string City
        {
            get
            {
                return this.city;
            }
            init
            {
                this.city = value;
            }
        }
        
        public required string State
        {
            get
            {
                return this.state;
            }
            init
            {
                this.state = value;
            }
        }
        
        public required string Country
        {
            get
            {
                return this.country;
            }
            init
            {
                this.country = value;
            }
        }
        
        public required string Zip
        {
            get
            {
                return this.zip;
            }
            init
            {
                this.zip = value;
            }
        }
        
        /// <summary>
        /// Street is the only field added to the base debugger display, so city, state, country and
        /// zip do not show in the debugger summary.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Street);
        }
        
        /// <summary>
        /// Builds one address from the current reader context. The Id key here is shared with every
        /// other parser in these files except Table's. All five text parts go through
        /// TryParseString with the same true argument, so they are read in one uniform way.
        /// </summary>
        private static PostalAddress Parser(DataReaderParserContext Context)
        {
            return new PostalAddress {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    ContactId = Context.PeopleId(__DbDataReaderExtensions.PostalAddress),
                    AddressLabelId = Context.TryParseLong(__ListModelBatchRequestContext.PostalAddress3),
                    IsPrimary = Context.IsPrimary(Application.PostalAddressPrimary),
                    Street = Context.TryParseString(Application.PostalAddress4, true),
                    City = Context.TryParseString(Application.PostalAddress5, true),
                    State = Context.TryParseString(Application.PostalAddress6, true),
                    Country = Context.TryParseString(Application.PostalAddress7, true),
                    Zip = Context.TryParseString(Application.PostalAddress8, true),
                };
        }
        
        /// <summary>
        /// Does not open a connection itself. It pairs Parser with the stored command text and
        /// returns whatever sequence __CustomParser.ListAsync produces, passing the cancellation
        /// token straight through.
        /// </summary>
        public static IAsyncEnumerable<PostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.PostalAddress9;
            return __CustomParser.ListAsync<PostalAddress>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// Writes the type name, an opening resource string, the members and a closing brace.
        /// PrintMembers here always returns true, so a space always comes before the brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.PostalAddressName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Writes the base members first and adds a separator only when the base reports that it
        /// wrote something. It then appends a label and a value for each of the eight fields in
        /// declaration order. The text fields are appended as objects, so a null Street or City
        /// adds nothing after its label.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            bool flag = default(bool);
            flag = base.PrintMembers(builder);
            if (flag)
            {
                builder.Append(__PrintMembersData.Span3);
            }
            builder.Append(__PrintMembersSpan0.StringBuilder135);
            builder.Append(this.ContactId.ToString());
            builder.Append(Application.PostalAddressCellAddressScreening);
            builder.Append(this.AddressLabelId.ToString());
            builder.Append(__PrintMembersSpan0.StringBuilder137);
            builder.Append(this.IsPrimary.ToString());
            builder.Append(Properties.Environment.String_11);
            builder.Append((object)this.Street);
            builder.Append(Properties.Environment.String_12);
            builder.Append((object)this.City);
            builder.Append(Properties.Environment.String_13);
            builder.Append((object)this.State);
            builder.Append(Application.PostalAddressFileNumberScreening);
            builder.Append((object)this.Country);
            builder.Append(__PrintMembersSpan0.StringBuilder142);
            builder.Append((object)this.Zip);
            // Returning true tells ToString that members were written, which makes it add the
            // space before the closing brace.
            return true;
        }
        
        /// <summary>
        /// Folds the base hash and each field hash in turn: multiply the running value by
        /// -1521134295, then add the next hash. With a base hash of 1 and a contactId of 5, the
        /// first step gives 1 * -1521134295 + 5 = -1521134290. The default string comparer gives 0
        /// for a null text part, so null fields hash without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.contactId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.addressLabelId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isPrimary)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.street)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.city)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.state)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.country)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.zip);
        }
        
        /// <summary>
        /// Returns true at once for the same reference. Otherwise base equality must hold before
        /// contactId and then the remaining seven fields are compared with the default comparers,
        /// and any mismatch returns false. The fields of other are read only after base.Equals has
        /// returned true.
        /// </summary>
        public virtual bool Equals(PostalAddress other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.contactId, other.contactId)))
                {
                    if ((global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.addressLabelId, other.addressLabelId) && (global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isPrimary, other.isPrimary) && (global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.street, other.street) && (global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.city, other.city) && (global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.state, other.state) && (global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.country, other.country) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.zip, other.zip)))))) == true))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Copy constructor used by with expressions. The base copies its own state first, then
        /// each of the eight fields is copied as is. The attribute tells the compiler that all
        /// required members are set, so the copy needs no object initializer.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected PostalAddress(PostalAddress original) : 
                base(original)
        {
            this.contactId = original.contactId;
            this.addressLabelId = original.addressLabelId;
            this.isPrimary = original.isPrimary;
            this.street = original.street;
            this.city = original.city;
            this.state = original.state;
            this.country = original.country;
            this.zip = original.zip;
        }
        
        /// <summary>
        /// Leaves every field unset, so callers must supply all eight required properties in an
        /// object initializer.
        /// </summary>
        public PostalAddress()
        {
        }
    }
}
