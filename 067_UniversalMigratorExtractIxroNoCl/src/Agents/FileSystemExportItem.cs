/*
 * Abstract base record for items exported to the file system. Each item carries the Contact and
 * Matter JSON entities it belongs to, a relative folder path and a name. Derived records add their
 * own data.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
    internal abstract record FileSystemExportItem : DisplayRecord
    {
        public ContactJson Contact
        {
            get => contact;
            init => contact = value;
        }
        private readonly ContactJson contact = new ContactJson();

        public MatterJson Matter
        {
            get => matter;
            init => matter = value;
        }
        private readonly MatterJson matter = new MatterJson();

        public ImmutableArray<String> RelativePath
        {
            get => relativePath;
            init => relativePath = value;
        }
        /// <summary>
        /// Starts as ImmutableArray.Empty rather than a default ImmutableArray, so enumerating it
        /// or reading Length works when no path has been set.
        /// </summary>
        private readonly ImmutableArray<String> relativePath = ImmutableArray<String>.Empty;

        public String Name
        {
            get => name;
            init => name = value;
        }
        private readonly String name = "";

        /// <summary>
        /// Builds on the base debugger display and appends the relative path segments to its data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add
                (
                    RelativePath
                );
        }
    }
}
