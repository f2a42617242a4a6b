/*
 * Represents one label lexicon entry for postal addresses and adds no fields to LexiconBase.
 * Parser fills the four inherited properties Id, LexiconId, ForItemId and Subject. ListAsync pairs
 * Parser with this type's command text through __CustomParser.ListAsync. Display, printing,
 * hashing, equality and copying all defer to the base, and EqualityContract gives the type its own
 * identity.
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
    
    
    internal record PostalAddressLabelLexicon : LexiconBase
    {
        /// <summary>
        /// Gives this record its own type identity for equality, apart from other LexiconBase
        /// records that carry identical inherited fields.
        /// </summary>
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(PostalAddressLabelLexicon);
            }
        }
        
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        
        /// <summary>
        /// Id, LexiconId and Subject use the same keys as the practice-area and time-zone lexicon
        /// parsers; only the ForItemId key and the command text differ. ForItemId is read with the
        /// key that PostalAddress.Parser uses for AddressLabelId.
        /// </summary>
        private static PostalAddressLabelLexicon Parser(DataReaderParserContext Context)
        {
            return new PostalAddressLabelLexicon {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    LexiconId = Context.LexiconId(__DbDataReaderExtensions.PostalAddressLabelLexicon),
                    ForItemId = Context.TryParseLong(__ListModelBatchRequestContext.PostalAddress3),
                    Subject = Context.Label(__DbDataReaderExtensions.PostalAddressLabelLexicon1),
                };
        }
        
        /// <summary>
        /// Returns the sequence from __CustomParser.ListAsync built from this type's Parser and
        /// command text, with the token passed through unchanged.
        /// </summary>
        public static IAsyncEnumerable<PostalAddressLabelLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.PostalAddressLabelLexicon4;
            return __CustomParser.ListAsync<PostalAddressLabelLexicon>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// The space before the closing brace appears only when the base PrintMembers reports that
        /// it wrote members.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.PostalAddressLabelLexiconName);
            stringBuilder.Append(ApplicationData.StringBuilderPrintMembers);
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        
        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// After the reference check, the result is whatever base.Equals returns, because this type
        /// has no fields of its own to compare.
        /// </summary>
        public virtual bool Equals(PostalAddressLabelLexicon other)
        {
            bool flag = default(bool);
            if (((object)this == (object)other))
            {
                return true;
            }
            else
            {
                flag = base.Equals(other);
                if ((flag == true))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Copies nothing itself, since all state lives in the base and the base constructor copies
        /// it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected PostalAddressLabelLexicon(PostalAddressLabelLexicon original) : 
                base(original)
        {
        }
        
        public PostalAddressLabelLexicon()
        {
        }
    }
}
