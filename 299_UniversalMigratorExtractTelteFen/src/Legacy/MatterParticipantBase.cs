/*
 * Holds the fields that derived records share: a MatterId, the contact's kind and id, a role id
 * and a DateFrom/DateTill pair, all init-only and added on top of LegacyBase's audit fields. It
 * defines no parser of its own. Its debugger display and text form build on the base versions.
 */
using System.Text;
using static System.StringComparer;
using static UniversalMigrator.Storage.Legacy.LegacyParser;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal abstract record MatterParticipantBase : LegacyBase {
    public required long? MatterId { get; init; }

    public required ContactKind ContactKind { get; init; }

    public required long? ContactId { get; init; }

    /// <summary>
    /// Declared internal, unlike the other properties, and neither PrintMembers nor the debugger
    /// display shows it.
    /// </summary>
    internal required bool IsPrimary { get; init; }
    
    public required long? ContactRoleId { get; init; }

    public required DateTime? DateFrom { get; init; }

    public required DateTime? DateTill { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
	    base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(this.ContactKind, nameof(this.ContactKind)).Postfix.AddExpression(this.ContactId, nameof(this.ContactId)).Postfix.AddExpression(this.ContactRoleId, nameof(this.ContactRoleId)).Postfix.AddExpression(this.MatterId, nameof(this.MatterId));
    
    /// <summary>
    /// Uses GetType().Name, so each derived record prints under its own type name.
    /// </summary>
    public override string ToString() {
		var builder = new StringBuilder();
		builder.Append(this.GetType().Name);
		builder.Append(" {");
		if (this.PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}
    
    /// <summary>
    /// Appends ContactKind through its ToString, then the nullable values, which print as empty
    /// text when unset.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
        builder.Append("AccidentId = ");
        builder.Append(this.MatterId.ToString());
		builder.Append(", Kind = ");
        builder.Append(this.ContactKind.ToString());
		builder.Append(", ContactId = ");
        builder.Append(this.ContactId.ToString());
		builder.Append(", ContactRoleId = ");
        builder.Append(this.ContactRoleId.ToString());
		builder.Append(", DateFrom = ");
        builder.Append(this.DateFrom.ToString());
		builder.Append(", DateTill = ");
        builder.Append(this.DateTill.ToString());
		return true;
	}
}
