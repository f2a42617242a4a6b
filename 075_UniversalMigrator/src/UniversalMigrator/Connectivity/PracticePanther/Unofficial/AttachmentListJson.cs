/*
 * Holds one attachment entry as init-only properties and renders it as text. ToString writes the
 * type name and braces and hands the body to PrintMembers. PrintMembers first lets JsonBase write
 * its own members, then appends every property of this record as Name = value, in declaration
 * order.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record AttachmentListJson : JsonBase
{
    public bool IsAttachmentSelected { get; init; }
	public string? PermissionsName { get; init; }
    public long Size { get; init; }
    public string? Type { get; init; }
    public string? Description { get; init; }
    public bool IsHidden { get; init; }
    public bool IsDeleted { get; init; }
    public DateTimeOffset CreatedDate { get; init; }
    public DateTimeOffset LastModifiedDate { get; init; }
    public UserReferenceJson? CreatedBy { get; init; }
    public AccountJson? Account { get; init; }
    public ActivityJson? Activity { get; init; }
    public ProjectJson? Project { get; init; }
    public UserReferenceJson? User { get; init; }
    public string? Name { get; init; }

	public override string ToString()
	{
		var stringBuilder = new StringBuilder();
		stringBuilder.Append("AttachmentListJson");
		stringBuilder.Append(" { ");
		// PrintMembers here always returns true, so a space always comes before the closing brace,
		// giving text such as AttachmentListJson { ..., Name = x }.
		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base writes its members first. The separator is added only when the base reports
		// having written something, so the output never starts with a stray comma.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("IsAttachmentSelected");
		builder.Append(" = ");
		builder.Append(IsAttachmentSelected.ToString());
		builder.Append(", ");
		builder.Append("PermissionsName");
		builder.Append(" = ");
		// A null string appends nothing, so a missing value shows as "PermissionsName = ," with
		// nothing between.
		builder.Append(PermissionsName);
		builder.Append(", ");
		builder.Append("Size");
		builder.Append(" = ");
		builder.Append(Size.ToString());
		builder.Append(", ");
		builder.Append("Type");
		builder.Append(" = ");
		builder.Append(Type);
		builder.Append(", ");
		builder.Append("Description");
		builder.Append(" = ");
		builder.Append(Description);
		builder.Append(", ");
		builder.Append("IsHidden");
		builder.Append(" = ");
		builder.Append(IsHidden.ToString());
		builder.Append(", ");
		builder.Append("IsDeleted");
		builder.Append(" = ");
		builder.Append(IsDeleted.ToString());
		builder.Append(", ");
		builder.Append("CreatedDate");
		builder.Append(" = ");
		// DateTimeOffset.ToString() without a format uses the current culture, so this text can
		// differ between machines.
		builder.Append(CreatedDate.ToString());
		builder.Append(", ");
		builder.Append("LastModifiedDate");
		builder.Append(" = ");
		builder.Append(LastModifiedDate.ToString());
		builder.Append(", ");
		builder.Append("CreatedBy");
		builder.Append(" = ");
		// The object overload calls the nested record's ToString, so its whole member list is
		// embedded here; a null reference appends nothing.
		builder.Append((object?)CreatedBy);
		builder.Append(", ");
		builder.Append("Account");
		builder.Append(" = ");
		builder.Append((object?)Account);
		builder.Append(", ");
		builder.Append("Activity");
		builder.Append(" = ");
		builder.Append((object?)Activity);
		builder.Append(", ");
		builder.Append("Project");
		builder.Append(" = ");
		builder.Append((object?)Project);
		builder.Append(", ");
		builder.Append("User");
		builder.Append(" = ");
		builder.Append((object?)User);
		builder.Append(", ");
		builder.Append("Name");
		builder.Append(" = ");
		builder.Append((object?)Name);
		// Returning true tells ToString, and any derived record, that members were written and a
		// separator or space is needed.
		return true;
	}
}
