/*
 * Represents one lexicon entry for practice areas and adds no fields beyond LexiconBase. Parser
 * fills the inherited Id, LexiconId, ForItemId and Subject. ListAsync pairs Parser with this
 * type's command text through __CustomParser.ListAsync. Display, printing, hashing, equality and
 * copying all defer to the base, and EqualityContract gives the type its own identity.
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
    
    
    internal record PracticeAreaLexicon : LexiconBase
    {
        /// <summary>
        /// Separates this type from other LexiconBase records with identical inherited values when
        /// records are compared.
        /// </summary>
        protected override System.Type EqualityContract
        {
            get
            {
                return typeof(PracticeAreaLexicon);
            }
        }
        
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        
        /// <summary>
        /// Shares the Id, LexiconId and Subject keys with the other lexicon parsers. ForItemId has
        /// its own key here, distinct from the ones used by the postal-address and time-zone
        /// lexicons.
        /// </summary>
        private static PracticeAreaLexicon Parser(DataReaderParserContext Context)
        {
            return new PracticeAreaLexicon {
                    Id = Context.Id(__ListModelBatchRequestContext.PostalAddress2),
                    LexiconId = Context.LexiconId(__DbDataReaderExtensions.PostalAddressLabelLexicon),
                    ForItemId = Context.TryParseLong(__ListModelBatchRequestContext.PracticeAreaLexicon3),
                    Subject = Context.Label(__DbDataReaderExtensions.PostalAddressLabelLexicon1),
                };
        }
        
        /// <summary>
        /// Hands Parser and this type's command text to __CustomParser.ListAsync and returns its
        /// sequence, with the token passed along.
        /// </summary>
        public static IAsyncEnumerable<PracticeAreaLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            string CommandText = __ListModelBatchRequestContext.PracticeAreaLexicon4;
            return __CustomParser.ListAsync<PracticeAreaLexicon>(ConnectionString, ConnectionType, Parser, CommandText, Token);
        }
        
        /// <summary>
        /// A space precedes the closing brace only when the base PrintMembers reports that it wrote
        /// something.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = default(StringBuilder);
            stringBuilder = new StringBuilder();
            stringBuilder.Append(Application.PracticeAreaLexiconName);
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
        /// Past the reference check, equality reduces to base.Equals, because no fields are
        /// declared here.
        /// </summary>
        public virtual bool Equals(PracticeAreaLexicon other)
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
        /// Has no state of its own to copy, so the base constructor does all the copying.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute()]
        protected PracticeAreaLexicon(PracticeAreaLexicon original) : 
                base(original)
        {
        }
        
        public PracticeAreaLexicon()
        {
        }
    }
}
