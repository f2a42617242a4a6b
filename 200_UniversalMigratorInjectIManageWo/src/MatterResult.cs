/*
 * Holds the outcome of a matter injection as an immutable record that pairs a CustomJson value
 * with a WorkspaceSummaryJson. It writes out by hand the members a record would otherwise
 * generate. ToString wraps the PrintMembers output in fixed text. Hashing, equality and the copy
 * constructor each build on the base DisplayRecord state before handling the two properties of
 * this record.
 */
using a;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using Framework;
namespace UniversalMigrator.Inject.IManageWork.Agents
{
    public record MatterResult : DisplayRecord
    {
        public required CustomJson Custom2 { get; init; }
        public required WorkspaceSummaryJson Workspace { get; init; }
        #region ' ToString '

        public override string ToString()
        {
            var s = new StringBuilder();
            s.Append(l.bl.sd);
            {
                s.Append(l.bl.pw);
                // PrintMembers here always returns true, so the space before the closing brace is
                // always written.
                if (this.PrintMembers(s))
                {
                    s.Append(' ');
                }
                s.Append('}');
            }
            return s.ToString();
        }

        #endregion
        #region ' MatterResult '

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is written only when the base record printed members of its own, so
            // the listing never starts with a stray separator.
            if (base.PrintMembers(builder))
            {
                builder.Append(l.bl.px);
            }
            builder.Append(l.bl.se);
            builder.Append((object)this.Custom2);
            builder.Append(l.bl.sf);
            builder.Append((object)this.Workspace);
            return true;
        }
        #endregion
        #region ' Equality '


        public override int GetHashCode()
        {
            // Each step multiplies the running hash by the same constant and adds the next
            // member's hash, so base state, Custom2 and Workspace all affect the result.
            return (((base.GetHashCode() * -1521134295) + EqualityComparer<CustomJson>.Default.GetHashCode(this.Custom2)) * -1521134295) + EqualityComparer<WorkspaceSummaryJson>.Default.GetHashCode(this.Workspace);
        }
        public virtual bool Equals(MatterResult? other)
        {
            return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<CustomJson>.Default.Equals(this.Custom2, other.Custom2) && EqualityComparer<WorkspaceSummaryJson>.Default.Equals(this.Workspace, other.Workspace));
        }
        /// <summary>
        /// The copy constructor backs `with` expressions, and SetsRequiredMembers marks both
        /// required properties as assigned by it.
        /// </summary>
        [SetsRequiredMembers]
        protected MatterResult(MatterResult original) : base(original)
        {
            this.Custom2 = original.Custom2;
            this.Workspace = original.Workspace;
        }

        protected override Type EqualityContract
        {
            get
            {
                return typeof(MatterResult);
            }
        }
        #endregion
    }
}
