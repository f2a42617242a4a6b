/*
 * Makes the NetDocuments extractor's options record runnable, and gives it member-by-member text,
 * hashing, equality and copying. InvokeAsync passes the whole options instance to a newly built
 * MigrationEngine, so the engine takes its settings from these properties. ToString wraps
 * PrintMembers. GetHashCode, Equals and the copy constructor each handle the base options first,
 * then the same 34 option properties in the same order. A property added to the record must be
 * added to all four member-wise methods, or printing, equality, hashing and with-copies will
 * ignore it.
 */
using System.Text;

namespace UniversalMigrator.Extract.NetDocuments
{
    /// <summary>Configurable options for the NetDocuments extractor.</summary>
    public partial record MigrationEngineOptions : Engine.ExtractorEngineOptionsBase, IEquatable<MigrationEngineOptions>
    {
        #region Inherited Methods

        /// <summary>
        /// Builds a new MigrationEngine on every call and hands it this options instance, the
        /// caller's logger and the cancellation token, then returns that engine's sequence
        /// unchanged. No engine is kept here, so two calls never share engine state through this
        /// method.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);


        /// <summary>
        /// Builds the text from two leading fragments, then the member list written by
        /// PrintMembers, then a closing brace. This class's PrintMembers returns true
        /// unconditionally, so for an instance of exactly this type the text ends with a space
        /// followed by '}'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Both opening fragments come from c.aw and are appended before any property value is
            // read.
            builder.Append(c.aw.pn());
            builder.Append(c.aw.oz());
            // PrintMembers is virtual, so a derived record's override runs here and decides
            // whether the space is added.
            if (PrintMembers(builder))
            {
                // Separates the last member value from the closing brace when any members were
                // written.
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        /// <summary>
        /// Appends one fragment and one value for each option property, after whatever the base
        /// record writes, and returns true to report that text was added. Each value goes through
        /// StringBuilder.Append, so a property left null adds only the fragment written before it.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base reports whether it wrote members of its own. Only then is a separator
            // needed, so an empty base list is never followed by a stray separator.
            if (base.PrintMembers(builder))
            {
                // Written between the last base member and this record's first fragment.
                builder.Append(c.aw.pa());
            }

            builder.Append(c.aw.po());
            // Each value is tied to the fragment appended just before it only by position.
            // Reordering one line without the other pairs the wrong text with a value.
            builder.Append(Authorization_Browser);
            builder.Append(c.aw.pp());
            builder.Append(Authorization_AccessTokens);
            builder.Append(c.aw.pq());
            builder.Append(Authorization_BotClicker);
            builder.Append(c.aw.pr());
            builder.Append(Authorization_UrlInvoker_CachePath);
            builder.Append(c.aw.ps());
            builder.Append(Authorization_Users);
            builder.Append(c.aw.pt());
            builder.Append(Authorization_Shard);
            builder.Append(c.aw.pu());
            builder.Append(Authorization_ApiClients);
            builder.Append(c.aw.pv());
            // Authorization_Cabinet is the only string value here and is appended through the
            // string overload.
            builder.Append(Authorization_Cabinet);
            builder.Append(c.aw.pw());
            builder.Append(Configure_CustomContactAttributeName);
            builder.Append(c.aw.px());
            builder.Append(Configure_CustomMatterAttributeName);
            builder.Append(c.aw.py());
            builder.Append(Configure_CustomCategory1AttributeName);
            builder.Append(c.aw.pz());
            builder.Append(Configure_CustomCategory2AttributeName);
            builder.Append(c.aw.qa());
            builder.Append(Configure_CustomLegacyDocIdAttributeName);
            builder.Append(c.aw.qb());
            builder.Append(Configure_CustomUniversalIdAttributeName);
            builder.Append(c.aw.qc());
            builder.Append(Configure_CustomCommentAttributeName);
            builder.Append(c.aw.qd());
            // The Include values start here and follow the same fragment-then-value pattern as the
            // settings above.
            builder.Append(Include_UserCategory);
            builder.Append(c.aw.qe());
            builder.Append(Include_UserCategoryParticipatingUser);
            builder.Append(c.aw.qf());
            builder.Append(Include_User);
            builder.Append(c.aw.qg());
            builder.Append(Include_DocumentCategory);
            builder.Append(c.aw.qh());
            builder.Append(Include_Contact);
            builder.Append(c.aw.qi());
            builder.Append(Include_Matter);
            builder.Append(c.aw.qj());
            builder.Append(Include_MatterCustomFieldDefinition);
            builder.Append(c.aw.qk());
            builder.Append(Include_MatterCustomFieldValue);
            builder.Append(c.aw.ql());
            builder.Append(Include_DocumentFileCustomFieldDefinition);
            builder.Append(c.aw.qm());
            builder.Append(Include_DocumentFileCustomFieldPreset);
            builder.Append(c.aw.qn());
            builder.Append(Include_DocumentFileCustomFieldValue);
            builder.Append(c.aw.qo());
            builder.Append(Include_DocumentFile);
            builder.Append(c.aw.qp());
            builder.Append(Include_DocumentFileNote);
            builder.Append(c.aw.qq());
            builder.Append(Include_DocumentFileLog);
            builder.Append(c.aw.qr());
            builder.Append(Include_DocumentFileVersion);
            builder.Append(c.aw.qs());
            builder.Append(Include_DocumentFileVersionNote);
            builder.Append(c.aw.qt());
            builder.Append(Include_DocumentFileVersionLog);
            builder.Append(c.aw.qu());
            builder.Append(Include_DocumentContent_CachePath);
            builder.Append(c.aw.qv());
            // Include_TestCode is the last value, and no separator follows it, because ToString
            // supplies the space and closing brace.
            builder.Append(Include_TestCode);
            // Returning true makes ToString add the space before '}', whatever the property values
            // are.
            return true;
        }
        /// <summary>
        /// Starts from the base hash. For each property, in declaration order, it multiplies the
        /// running total by k = -1521134295 and adds that property's hash.
        /// EqualityComparer&lt;T&gt;.Default gives 0 for a null property. With two properties the
        /// result is (b * k + h1) * k + h2, where b is the base hash. If both are null, that is b *
        /// k * k. With all 34 properties the factor is applied 34 times, so the order of properties
        /// changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            // The products routinely exceed int range and wrap under C#'s default unchecked
            // arithmetic rather than throwing. The property list must match the one in Equals, so
            // that instances Equals treats as equal always hash alike.
            return (((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_Browser?>.Default.GetHashCode(Authorization_Browser)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_AccessTokens?>.Default.GetHashCode(Authorization_AccessTokens)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_BotClicker?>.Default.GetHashCode(Authorization_BotClicker)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_UrlInvoker_CachePath?>.Default.GetHashCode(Authorization_UrlInvoker_CachePath)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_Users?>.Default.GetHashCode(Authorization_Users)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_Shard<Connectivity.NetDocuments.Shard>?>.Default.GetHashCode(Authorization_Shard)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.NetDocuments.ApiClient>?>.Default.GetHashCode(Authorization_ApiClients)) * -1521134295 +  EqualityComparer<string?>.Default.GetHashCode(Authorization_Cabinet)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomContactAttributeName?>.Default.GetHashCode(Configure_CustomContactAttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomMatterAttributeName?>.Default.GetHashCode(Configure_CustomMatterAttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomCategory1AttributeName?>.Default.GetHashCode(Configure_CustomCategory1AttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomCategory2AttributeName?>.Default.GetHashCode(Configure_CustomCategory2AttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomLegacyDocIdAttributeName?>.Default.GetHashCode(Configure_CustomLegacyDocIdAttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomUniversalIdAttributeName?>.Default.GetHashCode(Configure_CustomUniversalIdAttributeName)) * -1521134295 +  EqualityComparer<Common.NetDocuments.Configure_CustomCommentAttributeName?>.Default.GetHashCode(Configure_CustomCommentAttributeName)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_UserCategory?>.Default.GetHashCode(Include_UserCategory)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_UserCategoryParticipatingUser?>.Default.GetHashCode(Include_UserCategoryParticipatingUser)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_User?>.Default.GetHashCode(Include_User)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentCategory?>.Default.GetHashCode(Include_DocumentCategory)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_Contact?>.Default.GetHashCode(Include_Contact)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_Matter?>.Default.GetHashCode(Include_Matter)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_MatterCustomFieldDefinition?>.Default.GetHashCode(Include_MatterCustomFieldDefinition)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_MatterCustomFieldValue?>.Default.GetHashCode(Include_MatterCustomFieldValue)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldDefinition?>.Default.GetHashCode(Include_DocumentFileCustomFieldDefinition)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldPreset?>.Default.GetHashCode(Include_DocumentFileCustomFieldPreset)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldValue?>.Default.GetHashCode(Include_DocumentFileCustomFieldValue)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFile?>.Default.GetHashCode(Include_DocumentFile)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileNote?>.Default.GetHashCode(Include_DocumentFileNote)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileLog?>.Default.GetHashCode(Include_DocumentFileLog)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersion?>.Default.GetHashCode(Include_DocumentFileVersion)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersionNote?>.Default.GetHashCode(Include_DocumentFileVersionNote)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersionLog?>.Default.GetHashCode(Include_DocumentFileVersionLog)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_DocumentContent_CachePath?>.Default.GetHashCode(Include_DocumentContent_CachePath)) * -1521134295 +  EqualityComparer<UniversalMigrator.Agents.Include_TestCode?>.Default.GetHashCode(Include_TestCode);
        }
        /// <summary>
        /// Returns true at once for the same reference. Otherwise the base options must compare
        /// equal, and then each property is compared with its type's default equality comparer, in
        /// declaration order, stopping at the first mismatch. Records route Equals(object), == and
        /// != through this method, so it defines value equality for the options. For example, two
        /// instances that differ only in one Include setting, null in one and set in the other,
        /// compare unequal.
        /// </summary>
        public virtual bool Equals(MigrationEngineOptions? other)
        {
            // The base comparison runs first. When it is false, the && chain stops before any
            // property of other is read.
            return (ReferenceEquals(this, other) || (base.Equals((Engine.ExtractorEngineOptionsBase?)other) && EqualityComparer<UniversalMigrator.Agents.Authorization_Browser?>.Default.Equals(Authorization_Browser, other.Authorization_Browser) && EqualityComparer<UniversalMigrator.Agents.Authorization_AccessTokens?>.Default.Equals(Authorization_AccessTokens, other.Authorization_AccessTokens) && EqualityComparer<UniversalMigrator.Agents.Authorization_BotClicker?>.Default.Equals(Authorization_BotClicker, other.Authorization_BotClicker) && EqualityComparer<UniversalMigrator.Agents.Authorization_UrlInvoker_CachePath?>.Default.Equals(Authorization_UrlInvoker_CachePath, other.Authorization_UrlInvoker_CachePath) && EqualityComparer<UniversalMigrator.Agents.Authorization_Users?>.Default.Equals(Authorization_Users, other.Authorization_Users) && EqualityComparer<UniversalMigrator.Agents.Authorization_Shard<Connectivity.NetDocuments.Shard>?>.Default.Equals(Authorization_Shard, other.Authorization_Shard) && EqualityComparer<UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.NetDocuments.ApiClient>?>.Default.Equals(Authorization_ApiClients, other.Authorization_ApiClients) && EqualityComparer<string?>.Default.Equals(Authorization_Cabinet, other.Authorization_Cabinet) && EqualityComparer<Common.NetDocuments.Configure_CustomContactAttributeName?>.Default.Equals(Configure_CustomContactAttributeName, other.Configure_CustomContactAttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomMatterAttributeName?>.Default.Equals(Configure_CustomMatterAttributeName, other.Configure_CustomMatterAttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomCategory1AttributeName?>.Default.Equals(Configure_CustomCategory1AttributeName, other.Configure_CustomCategory1AttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomCategory2AttributeName?>.Default.Equals(Configure_CustomCategory2AttributeName, other.Configure_CustomCategory2AttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomLegacyDocIdAttributeName?>.Default.Equals(Configure_CustomLegacyDocIdAttributeName, other.Configure_CustomLegacyDocIdAttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomUniversalIdAttributeName?>.Default.Equals(Configure_CustomUniversalIdAttributeName, other.Configure_CustomUniversalIdAttributeName) && EqualityComparer<Common.NetDocuments.Configure_CustomCommentAttributeName?>.Default.Equals(Configure_CustomCommentAttributeName, other.Configure_CustomCommentAttributeName) && EqualityComparer<UniversalMigrator.Agents.Include_UserCategory?>.Default.Equals(Include_UserCategory, other.Include_UserCategory) && EqualityComparer<UniversalMigrator.Agents.Include_UserCategoryParticipatingUser?>.Default.Equals(Include_UserCategoryParticipatingUser, other.Include_UserCategoryParticipatingUser) && EqualityComparer<UniversalMigrator.Agents.Include_User?>.Default.Equals(Include_User, other.Include_User) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentCategory?>.Default.Equals(Include_DocumentCategory, other.Include_DocumentCategory) && EqualityComparer<UniversalMigrator.Agents.Include_Contact?>.Default.Equals(Include_Contact, other.Include_Contact) && EqualityComparer<UniversalMigrator.Agents.Include_Matter?>.Default.Equals(Include_Matter, other.Include_Matter) && EqualityComparer<UniversalMigrator.Agents.Include_MatterCustomFieldDefinition?>.Default.Equals(Include_MatterCustomFieldDefinition, other.Include_MatterCustomFieldDefinition) && EqualityComparer<UniversalMigrator.Agents.Include_MatterCustomFieldValue?>.Default.Equals(Include_MatterCustomFieldValue, other.Include_MatterCustomFieldValue) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldDefinition?>.Default.Equals(Include_DocumentFileCustomFieldDefinition, other.Include_DocumentFileCustomFieldDefinition) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldPreset?>.Default.Equals(Include_DocumentFileCustomFieldPreset, other.Include_DocumentFileCustomFieldPreset) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileCustomFieldValue?>.Default.Equals(Include_DocumentFileCustomFieldValue, other.Include_DocumentFileCustomFieldValue) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFile?>.Default.Equals(Include_DocumentFile, other.Include_DocumentFile) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileNote?>.Default.Equals(Include_DocumentFileNote, other.Include_DocumentFileNote) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileLog?>.Default.Equals(Include_DocumentFileLog, other.Include_DocumentFileLog) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersion?>.Default.Equals(Include_DocumentFileVersion, other.Include_DocumentFileVersion) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersionNote?>.Default.Equals(Include_DocumentFileVersionNote, other.Include_DocumentFileVersionNote) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentFileVersionLog?>.Default.Equals(Include_DocumentFileVersionLog, other.Include_DocumentFileVersionLog) && EqualityComparer<UniversalMigrator.Agents.Include_DocumentContent_CachePath?>.Default.Equals(Include_DocumentContent_CachePath, other.Include_DocumentContent_CachePath) && EqualityComparer<UniversalMigrator.Agents.Include_TestCode?>.Default.Equals(Include_TestCode, other.Include_TestCode)));
        }
        /// <summary>
        /// Copy constructor used by with expressions and record cloning. The base constructor
        /// copies the inherited options, then each option property is assigned from original. The
        /// copy therefore matches the source before any with initializers are applied on top.
        /// </summary>
        protected MigrationEngineOptions(MigrationEngineOptions original) : base((Engine.ExtractorEngineOptionsBase)original)
        {
            // Assigning init-only properties is allowed inside a constructor. A property left out
            // of this list would start each copy at its initial value instead of the source's
            // value.
            this.Authorization_Browser = original.Authorization_Browser;
            this.Authorization_AccessTokens = original.Authorization_AccessTokens;
            this.Authorization_BotClicker = original.Authorization_BotClicker;
            this.Authorization_UrlInvoker_CachePath = original.Authorization_UrlInvoker_CachePath;
            this.Authorization_Users = original.Authorization_Users;
            this.Authorization_Shard = original.Authorization_Shard;
            this.Authorization_ApiClients = original.Authorization_ApiClients;
            // Authorization_Cabinet's initializer has already run in this constructor. This
            // assignment replaces that starting value with the source's value.
            this.Authorization_Cabinet = original.Authorization_Cabinet;
            this.Configure_CustomContactAttributeName = original.Configure_CustomContactAttributeName;
            this.Configure_CustomMatterAttributeName = original.Configure_CustomMatterAttributeName;
            this.Configure_CustomCategory1AttributeName = original.Configure_CustomCategory1AttributeName;
            this.Configure_CustomCategory2AttributeName = original.Configure_CustomCategory2AttributeName;
            this.Configure_CustomLegacyDocIdAttributeName = original.Configure_CustomLegacyDocIdAttributeName;
            this.Configure_CustomUniversalIdAttributeName = original.Configure_CustomUniversalIdAttributeName;
            this.Configure_CustomCommentAttributeName = original.Configure_CustomCommentAttributeName;
            this.Include_UserCategory = original.Include_UserCategory;
            this.Include_UserCategoryParticipatingUser = original.Include_UserCategoryParticipatingUser;
            this.Include_User = original.Include_User;
            this.Include_DocumentCategory = original.Include_DocumentCategory;
            this.Include_Contact = original.Include_Contact;
            this.Include_Matter = original.Include_Matter;
            this.Include_MatterCustomFieldDefinition = original.Include_MatterCustomFieldDefinition;
            this.Include_MatterCustomFieldValue = original.Include_MatterCustomFieldValue;
            this.Include_DocumentFileCustomFieldDefinition = original.Include_DocumentFileCustomFieldDefinition;
            this.Include_DocumentFileCustomFieldPreset = original.Include_DocumentFileCustomFieldPreset;
            this.Include_DocumentFileCustomFieldValue = original.Include_DocumentFileCustomFieldValue;
            this.Include_DocumentFile = original.Include_DocumentFile;
            this.Include_DocumentFileNote = original.Include_DocumentFileNote;
            this.Include_DocumentFileLog = original.Include_DocumentFileLog;
            this.Include_DocumentFileVersion = original.Include_DocumentFileVersion;
            this.Include_DocumentFileVersionNote = original.Include_DocumentFileVersionNote;
            this.Include_DocumentFileVersionLog = original.Include_DocumentFileVersionLog;
            this.Include_DocumentContent_CachePath = original.Include_DocumentContent_CachePath;
            // Last property copied. None of these assignments reads another property, so their
            // order does not change the result.
            this.Include_TestCode = original.Include_TestCode;
        }
        #endregion
    }
}
