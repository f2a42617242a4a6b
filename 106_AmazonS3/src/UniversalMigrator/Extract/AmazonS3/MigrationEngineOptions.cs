/*
 * Holds the settings for one extraction run: the authorization values (API clients, access tokens,
 * session tokens, a RegionEndpoint shard and a string scope) and four include settings for
 * document files, versions and content. InvokeAsync hands this instance to a new MigrationEngine,
 * which runs the phases that read these values. Equality, hashing, printing and copying are
 * written out by hand over the same nine fields, in the same order. Adding or removing a field
 * means changing PrintMembers, GetHashCode, Equals and the copy constructor together.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.AmazonS3;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.AmazonS3.Agents;
using Framework;

namespace UniversalMigrator.Extract.AmazonS3
{
    /// <summary>
    /// Provides options for <see cref="MigrationEngine"/>.
    /// </summary>
    public record MigrationEngineOptions : ExtractorEngineOptionsBase
    {
        /// <summary>
        /// Each of the nine readonly backing fields is set only through its property's init
        /// accessor or through the copy constructor. An instance is therefore fixed once its object
        /// initializer ends, and a with expression yields a changed copy instead.
        /// </summary>
        private readonly Authorization_ApiClients<ApiClient> _Authorization_ApiClients;
        /// <summary>
        /// Gets the API client <see cref="Authorization_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients
        {
            get { return _Authorization_ApiClients; }
            init { _Authorization_ApiClients = value; }
        }

        private readonly Authorization_AccessTokens<AccessTokenJson> _Authorization_AccessTokens;
        /// <summary>
        /// Gets the access token <see cref="Authorization_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Authorization_AccessTokens<AccessTokenJson> Authorization_AccessTokens
        {
            get { return _Authorization_AccessTokens; }
            init { _Authorization_AccessTokens = value; }
        }

        private readonly Authorization_SessionTokens<SessionTokenJson> _Authorization_SessionTokens;
        /// <summary>
        /// Gets the session token <see cref="Authorization_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Authorization_SessionTokens<SessionTokenJson> Authorization_SessionTokens
        {
            get { return _Authorization_SessionTokens; }
            init { _Authorization_SessionTokens = value; }
        }

        /// <summary>
        /// Holds a region endpoint value. The doc comment ties it to ApiClientAuthenticationAgent,
        /// but AccessTokenAuthenticationAgent also requires an
        /// Authorization_Shard&lt;RegionEndpoint&gt;.
        /// </summary>
        private readonly Authorization_Shard<Amazon.RegionEndpoint> _Authorization_Shard;
        /// <summary>
        /// Gets the <see cref="Authorization_Value"/> for <see cref="MigrationEngine"/> <see cref="UniversalMigrator.Extract.AmazonS3.Agents.ApiClientAuthenticationAgent"/>.
        /// </summary>
        public Authorization_Shard<Amazon.RegionEndpoint> Authorization_Shard
        {
            get { return _Authorization_Shard; }
            init { _Authorization_Shard = value; }
        }

        private readonly Authorization_Scope<string> _Authorization_Scope;
        /// <summary>
        /// Gets the <see cref="Authorization_Value"/> for <see cref="MigrationEngine"/> <see cref="UniversalMigrator.Extract.AmazonS3.Agents.ApiClientAuthenticationAgent"/>.
        /// </summary>
        public Authorization_Scope<string> Authorization_Scope
        {
            get { return _Authorization_Scope; }
            init { _Authorization_Scope = value; }
        }

        private readonly Include_DocumentFile _Include_DocumentFile;
        /// <summary>
        /// Gets the document file <see cref="Include_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Include_DocumentFile Include_DocumentFile
        {
            get { return _Include_DocumentFile; }
            init { _Include_DocumentFile = value; }
        }

        private readonly Include_DocumentFileVersion _Include_DocumentFileVersion;
        /// <summary>
        /// Gets the document file version <see cref="Include_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Include_DocumentFileVersion Include_DocumentFileVersion
        {
            get { return _Include_DocumentFileVersion; }
            init { _Include_DocumentFileVersion = value; }
        }

        private readonly Include_DocumentContent_ScopePath _Include_DocumentContent_ScopePath;
        /// <summary>
        /// Gets the document file scope path <see cref="Include_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Include_DocumentContent_ScopePath Include_DocumentContent_ScopePath
        {
            // The getter is protected, so outside code can set this value in an initializer but
            // cannot read it back. PrintMembers, Equals and GetHashCode still include it.
            protected get { return _Include_DocumentContent_ScopePath; }
            init { _Include_DocumentContent_ScopePath = value; }
        }

        private readonly Include_DocumentContent_CachePath _Include_DocumentContent_CachePath;
        /// <summary>
        /// Gets the document content <see cref="Include_Value"/> for <see cref="MigrationEngine"/>.
        /// </summary>
        public Include_DocumentContent_CachePath Include_DocumentContent
        {
            // The property is named Include_DocumentContent, while its field and type carry the
            // CachePath suffix. PrintMembers prints it under the property name.
            get { return _Include_DocumentContent_CachePath; }
            init { _Include_DocumentContent_CachePath = value; }
        }

        /// <summary>
        /// Initializes a new <see cref="MigrationEngineOptions"/>.
        /// </summary>
        public MigrationEngineOptions()
        {
        }

        /// <summary>
        /// Invokes <see cref="MigrationEngine"/>.
        /// </summary>
        /// <param name="Logger">The optional <see cref="ILogger"/>.</param>
        /// <param name="Token">The optional <see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="IAsyncEnumerable{Object}"/>.</returns>
        /// <exception cref="MigrationEngineException"/>
        public override IAsyncEnumerable<object?> InvokeAsync(ILogger? Logger, CancellationToken Token)
        {
            // Each call builds a new MigrationEngine and passes it this options instance, so the
            // engine reads its settings from here.
            return new MigrationEngine().InvokeAsync(this, Logger, Token);
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns>The string representation.</returns>
        public override string ToString()
        {
            // Builds the text "MigrationEngineOptions { ... }" in the layout of a record's
            // ToString and leaves the member list to PrintMembers.
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(MigrationEngineOptions));
            builder.Append(' ');
            builder.Append('{');

            // A true result means members were written, which adds a space before the closing
            // brace. This override always returns true, so the output reads like
            // "MigrationEngineOptions { <base members>, Authorization_ApiClients: a, ...,
            // Include_DocumentContent: b }".
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Prints members.
        /// </summary>
        /// <param name="builder">The <see cref="StringBuilder"/>.</param>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // When the base record printed anything, a comma and a space separate its output from
            // this class's first member. If it printed nothing, the list starts directly with
            // Authorization_ApiClients.
            if (base.PrintMembers(builder))
            {
                builder.Append(',');
                builder.Append(' ');
            }

            // Each member is written as its name, a colon, a space and its value, with ", "
            // between members, in declaration order. Append(object) writes the value's ToString
            // and writes nothing for null, so a null member appears as, for example,
            // "Authorization_Scope: ," before the next name.
            builder.Append(nameof(Authorization_ApiClients));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Authorization_ApiClients);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Authorization_AccessTokens));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Authorization_AccessTokens);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Authorization_SessionTokens));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Authorization_SessionTokens);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Authorization_Shard));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Authorization_Shard);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Authorization_Scope));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Authorization_Scope);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Include_DocumentFile));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Include_DocumentFile);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Include_DocumentFileVersion));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Include_DocumentFileVersion);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Include_DocumentContent_ScopePath));
            builder.Append(':');
            builder.Append(' ');
            builder.Append(Include_DocumentContent_ScopePath);
            builder.Append(',');
            builder.Append(' ');
            builder.Append(nameof(Include_DocumentContent));
            builder.Append(':');
            builder.Append(' ');
            // No separator follows the last member, because ToString adds the final space and
            // brace.
            builder.Append(Include_DocumentContent);

            // Nine members are always written, so the method returns true unconditionally and
            // callers know a separator or space is needed.
            return true;
        }

        /// <summary>
        /// Gets the hash code for the current object.
        /// </summary>
        /// <returns>The hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Starts from the base hash, then for each of the nine fields in declaration order
            // multiplies the running value by -1521134295 and adds that field's default-comparer
            // hash. With two fields that would be (base * k + h1) * k + h2. The products exceed
            // int range and wrap in the default unchecked context. It covers exactly the fields
            // Equals compares, so equal options give equal hashes; the ! operators only silence
            // nullable warnings.
            return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.GetHashCode(_Authorization_ApiClients!)) * -1521134295 + EqualityComparer<Authorization_AccessTokens<AccessTokenJson>>.Default.GetHashCode(_Authorization_AccessTokens!)) * -1521134295 + EqualityComparer<Authorization_SessionTokens<SessionTokenJson>>.Default.GetHashCode(_Authorization_SessionTokens!)) * -1521134295 + EqualityComparer<Authorization_Shard<Amazon.RegionEndpoint>>.Default.GetHashCode(_Authorization_Shard!)) * -1521134295 + EqualityComparer<Authorization_Scope<string>>.Default.GetHashCode(_Authorization_Scope!)) * -1521134295 + EqualityComparer<Include_DocumentFile>.Default.GetHashCode(_Include_DocumentFile!)) * -1521134295 + EqualityComparer<Include_DocumentFileVersion>.Default.GetHashCode(_Include_DocumentFileVersion!)) * -1521134295 + EqualityComparer<Include_DocumentContent_ScopePath>.Default.GetHashCode(_Include_DocumentContent_ScopePath!)) * -1521134295 + EqualityComparer<Include_DocumentContent_CachePath>.Default.GetHashCode(_Include_DocumentContent_CachePath!);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise false.</returns>
        public virtual bool Equals(MigrationEngineOptions? other)
        {
            // The same reference returns true at once. Otherwise base.Equals must hold first, then
            // every field must match under its default comparer. The field comparisons read
            // other's fields, so a null other depends on base.Equals returning false and
            // short-circuiting before them.
            return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.Equals(_Authorization_ApiClients, other._Authorization_ApiClients) && EqualityComparer<Authorization_AccessTokens<AccessTokenJson>>.Default.Equals(_Authorization_AccessTokens, other._Authorization_AccessTokens) && EqualityComparer<Authorization_SessionTokens<SessionTokenJson>>.Default.Equals(_Authorization_SessionTokens, other._Authorization_SessionTokens) && EqualityComparer<Authorization_Shard<Amazon.RegionEndpoint>>.Default.Equals(_Authorization_Shard, other._Authorization_Shard) && EqualityComparer<Authorization_Scope<string>>.Default.Equals(_Authorization_Scope, other._Authorization_Scope) && EqualityComparer<Include_DocumentFile>.Default.Equals(_Include_DocumentFile, other._Include_DocumentFile) && EqualityComparer<Include_DocumentFileVersion>.Default.Equals(_Include_DocumentFileVersion, other._Include_DocumentFileVersion) && EqualityComparer<Include_DocumentContent_ScopePath>.Default.Equals(_Include_DocumentContent_ScopePath, other._Include_DocumentContent_ScopePath) && EqualityComparer<Include_DocumentContent_CachePath>.Default.Equals(_Include_DocumentContent_CachePath, other._Include_DocumentContent_CachePath));
        }

        /// <summary>
        /// Initializes a new <see cref="MigrationEngineOptions"/>.
        /// </summary>
        /// <param name="original">The original <see cref="MigrationEngineOptions"/>.</param>
        protected MigrationEngineOptions(MigrationEngineOptions original) : base(original)
        {
            // This is the record copy constructor used by with expressions. The base copies its
            // own state, then each of the nine fields is assigned from original, so the clone
            // equals it before the with initializers apply.
            _Authorization_ApiClients = original._Authorization_ApiClients;
            _Authorization_AccessTokens = original._Authorization_AccessTokens;
            _Authorization_SessionTokens = original._Authorization_SessionTokens;
            _Authorization_Shard = original._Authorization_Shard;
            _Authorization_Scope = original._Authorization_Scope;
            _Include_DocumentFile = original._Include_DocumentFile;
            _Include_DocumentFileVersion = original._Include_DocumentFileVersion;
            _Include_DocumentContent_ScopePath = original._Include_DocumentContent_ScopePath;
            _Include_DocumentContent_CachePath = original._Include_DocumentContent_CachePath;
        }
    }
}
