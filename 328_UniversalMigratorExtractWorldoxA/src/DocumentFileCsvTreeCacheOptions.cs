/*
 * Holds the one switch that picks the project tree cache over the raw one, copied from the engine
 * options, with a record-style text form.
 */
using System.Text;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record DocumentFileCsvTreeCacheOptions : DisplayRecord
    {
        public bool Projects_Convert { get; init; }

        public DocumentFileCsvTreeCacheOptions() { }
        /// <summary>
        /// Without engine options, Projects_Convert stays false, so the raw cache is read.
        /// </summary>
        public DocumentFileCsvTreeCacheOptions(MigrationEngineOptions Options) : this()
        {
            Projects_Convert = Options.Include_DocumentFile_Projects_Convert;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(@"DocumentFileCsvTreeCacheOptions").Append(@" { ");
            if (PrintMembers(builder)) { builder.Append(@" "); }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // A comma is added only when the base type printed members of its own.
            if (base.PrintMembers(builder)) { builder.Append(@", "); }
            builder.Append(@"Projects_Convert = ");
            builder.Append(Projects_Convert.ToString());
            return true;
        }
    }
}
