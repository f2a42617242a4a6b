using System.Text;
using System.Text.Json;
using System.Text.Json.Linq.Attributes;
using System.Text.Json.Linq.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Defines the configurations for a permission mask.
/// </summary>
public record PermissionJson : JsonRecord
{
	/// <summary>
	/// Gets a value determining whether the users can update permissions.
	/// </summary>
	[JsonProperty(JsonKeys.Administer)]
	public bool Administer { get; init; }

	/// <summary>
	/// Gets a value determining whether these are the default permissions.
	/// </summary>
	[JsonProperty(JsonKeys.CabDefault)]
	public bool CabDefault { get; init; }

	/// <summary>
	/// Gets a value determining whether the users can edit, create, and delete.
	/// </summary>
	[JsonProperty(JsonKeys.Edit)]
	public bool Edit { get; init; }

	/// <summary>
	/// Gets a value determining whether the users have no access.
	/// </summary>
	[JsonProperty(JsonKeys.NoAccess)]
	public bool NoAccess { get; init; }

	/// <summary>
	/// Gets a value determining whether the users can view and share.
	/// </summary>
	[JsonProperty(JsonKeys.Share)]
	public bool Share { get; init; }

	/// <summary>
	/// Gets a value determining whether the users can view.
	/// </summary>
	[JsonProperty(JsonKeys.View)]
	public bool View { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		List<string> PermissionNames = new List<string>();

		// Names are added in the order View, Edit, Share, Administer, whatever order the
		// properties are declared in. Keep this order so debugger text stays comparable between
		// instances.
		if (View)
			PermissionNames.Add(TextResources.IDS_Type_View);

		if (Edit)
			PermissionNames.Add(TextResources.IDS_Type_Edit);

		if (Share)
			PermissionNames.Add(TextResources.IDS_Type_Share);

		if (Administer)
			PermissionNames.Add(TextResources.IDS_Type_Administer);

		string PermissionMask = PermissionNames.Join(TextResources.IDS_SpaceSeparator);

		// NoAccess wins over any granted flag, and a mask with no flags set also reads as no
		// access. So the display never lists rights next to a no-access state.
		if (PermissionMask.IsBlank() || NoAccess)
			PermissionMask = TextResources.IDS_NoAccess;

		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(PermissionMask)
			.Status.IsDefault(CabDefault);
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append($"{TextResources.IDS_PermissionJson} ");
		Builder.Append('{');

		// PrintMembers here always returns true, so the text always ends with a space before the
		// closing brace, even when every flag is false.
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator goes in only when the base record wrote members, so there is no leading
		// separator when it wrote none.
		if (base.PrintMembers(builder))
			builder.Append(TextResources.IDS_CSVSeparator);

		// Every flag is printed, true or false, in alphabetical property order. This differs from
		// the debugger display, which lists only the granted rights.
		builder.Append($"{TextResources.IDS_Administer} = ");
		builder.Append(Administer.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{TextResources.IDS_CabDefault} = ");
		builder.Append(CabDefault.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{TextResources.IDS_Edit} = ");
		builder.Append(Edit.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{TextResources.IDS_NoAccess} = ");
		builder.Append(NoAccess.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{TextResources.IDS_Share} = ");
		builder.Append(Share.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{TextResources.IDS_View} = ");
		builder.Append(View.ToString());

		// Returning true tells ToString that members were written, so it pads before the brace.
		return true;
	}
}
