/*
 * Identifies a matter result by a workspace id plus two optional custom keys, and round-trips that
 * identity through text. The Id exposed through IHasId is the record serialized to JSON with
 * ApiClientSerializer. TryParse reads that JSON back first. If that fails, it accepts a bare
 * workspace id such as "abc!12.3", which yields a record with only Workspace_Id set. Equality and
 * hashing cover all three keys on top of the base DisplayRecord state.
 */
using a;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using Framework;
namespace UniversalMigrator.Inject.IManageWork.Agents
{
    public partial record MatterResultId : DisplayRecord, IHasId<string>, IParsable<MatterResultId>
    {
        /// <summary>
        /// This key is not required, so it stays null unless set; the default string comparer in
        /// equality and hashing accepts that null.
        /// </summary>
        public string Custom1_Key { get; init; }
        public string Custom2_Key { get; init; }
        public required string Workspace_Id { get; init; }


        #region ' ToString / Id '
        string IHasId<string>.Id
        {
            get
            {
                return this.ToString();
            }
        }

        public static MatterResultId Parse(string s, IFormatProvider? provider) 
        {
            if (TryParse(s, provider, out var x))
            {
                return x;
            }
            // Parse adds no detail of its own: any text that TryParse rejects surfaces as an
            // InvalidOperationException.
            throw new InvalidOperationException();
        }

        public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out MatterResultId result)
        {
            // The success flag chains the two strategies, so the plain-id fallback runs only when
            // the JSON attempt produced nothing.
            var success = false;
            result = null;
            if (!success)
            {
                try
                {
                    var r = s.JsonConvert<MatterResultId>(ApiClientSerializer.Instance);
                    if (r is not null)
                    {
                        result = r;
                        success = true;
                    }
                }
                catch (Exception ex) 
                {
                    // Malformed JSON is not treated as an error here; the exception is dropped so
                    // that the plain-id fallback can still run.
                    ex.Ignore();
                }
            }
            if (!success)
            {
                try
                {
                    var parse = s.Parse();
                    {
                        // Only a value matching WorkspaceIdRegex is kept, and only if it is not
                        // blank. That value becomes Workspace_Id, and both custom keys are left
                        // null.
                        var x = parse.AsValues(WorkspaceIdRegex).GetValue();
                        if (x.FirstOrDefault() is { } id && id.IsNotBlank())
                        {
                            result = new MatterResultId
                            {
                                Workspace_Id = id
                            };
                            success = true;
                        }
                    }
                }
                catch (Exception ex) 
                {
                    ex.Ignore();
                }
            }
            return success;
        }

        /// <summary>
        /// The pattern is anchored at both ends: word characters, '!', digits, then an optional dot
        /// followed by more digits. So "abc!12" and "abc!12.3" match, while "abc!12." and "abc12"
        /// do not. ExplicitCapture keeps only the named Value group.
        /// </summary>
        [GeneratedRegex("^(?<Value>(\\w+\\!\\d+(\\.\\d+)?))$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture)]
        private static partial Regex WorkspaceIdRegex { get; }
        #endregion
        #region ' MatterResultId '

        /// <summary>
        /// Returns the JSON form rather than a record-style listing, and TryParse reads it back
        /// with the same serializer.
        /// </summary>
        public override string ToString()
        {
            return this.JsonConvert<MatterResultId>(ApiClientSerializer.Instance);
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(l.bl.px);
            }
            builder.Append(l.bl.sg);
            builder.Append((object)this.Custom1_Key);
            builder.Append(l.bl.sh);
            builder.Append((object)this.Custom2_Key);
            builder.Append(l.bl.si);
            builder.Append((object)this.Workspace_Id);
            return true;
        }
        #endregion
        #region ' Equality '


        /// <summary>
        /// Combines the base hash with Custom1_Key, Custom2_Key and Workspace_Id, in that order.
        /// These are the same members Equals compares, so equal ids hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(
                        this.Custom1_Key)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(
                            this.Custom2_Key)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(
                this.Workspace_Id);
        }
        public virtual bool Equals(MatterResultId? other) 
        {
            return ReferenceEquals(this, other) || 
                (base.Equals(other) && 
                EqualityComparer<string>.Default.Equals(this.Custom1_Key, other.Custom1_Key) && 
                EqualityComparer<string>.Default.Equals(this.Custom2_Key, other.Custom2_Key) && 
                EqualityComparer<string>.Default.Equals(this.Workspace_Id, other.Workspace_Id));
        }

        [SetsRequiredMembers]
        protected MatterResultId(MatterResultId original) : base(original)
        {
            this.Custom1_Key = original.Custom1_Key;
            this.Custom2_Key = original.Custom2_Key;
            this.Workspace_Id = original.Workspace_Id;
        }        

        protected override Type EqualityContract 
        { 
            get 
            { 
                return typeof(MatterResultId);
            } 
        }
        #endregion
    }
}
