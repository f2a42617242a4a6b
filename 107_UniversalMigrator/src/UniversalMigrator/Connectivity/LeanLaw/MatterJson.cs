using System;
using System.Collections.Immutable;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UriBuilderFluent;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents a matter of legal work performed for a client by a law firm in LeanLaw.
/// </summary>
/// <seealso cref="JsonBase" />
public record MatterJson : JsonBase
{
	/// <summary>
	/// Gets the compound versions of this instance that include a code in a label and a long name in the summary.
	/// </summary>
	/// <value>
	/// The compound versions of this instance.
	/// </value>
	/// <seealso cref="JsonBase.CodeAndLongName" />
	public string Label { get; init; }

	/// <summary>
	/// Gets an alternative code, or reference, for this instance and its corresponding table.
	/// </summary>
	/// <value>The reference.</value>
	public string Reference { get; init; }

	/// <summary>
	/// Gets the primary name for this instance.
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; init; }

	/// <summary>
	/// Gets any comments about this instance.
	/// </summary>
	/// <value>The description.</value>
	public string Description { get; init; }

	/// <summary>
	/// Gets the users who work for the matter, if populated.
	/// </summary>
	/// <value>
	/// The users.
	/// </value>
	/// <seealso cref="MatterJsonUser" />
	public ImmutableArray<MatterJsonUser>? Users { get; init; }

	/// <summary>
	/// Gets the role-based security permissions to the matter: who can view and edit the record.
	/// </summary>
	/// <value>
	/// The access.
	/// </value>
	public MatterJsonAccess Access { get; init; }

	/// <summary>
	/// Gets the (individual user) security permissions to the matter, divided into categories.
	/// </summary>
	/// <value>
	/// The permissions.
	/// </value>
	public MatterJsonPermissions Permissions { get; init; }

	/// <summary>
	/// Gets the optional client associated with the record.
	/// </summary>
	/// <value>
	/// The client.
	/// </value>
	/// <remarks>This is unclear in the documentation.</remarks>
	public JsonBase Client { get; init; }

	/// <summary>
	/// Gets any tag, or classification, assigned to the record.
	/// </summary>
	/// <value>
	/// The matter tag.
	/// </value>
	public JsonBase MatterTag { get; init; }

	/// <summary>
	/// Gets extra fields of information assigned to the record.
	/// </summary>
	/// <value>
	/// The custom.
	/// </value>
	public MatterJsonCustom Custom { get; init; }

	/// <summary>
	/// Gets a value indicating whether access to this record is restricted in LeanLaw.
	/// </summary>
	/// <value><see langword="true" /> if this instance is restricted; otherwise, <see langword="false" />.</value>
	public bool Restricted { get; init; }

	/// <summary>
	/// Gets a value indicating whether this instance is in use or in archive.
	/// </summary>
	/// <value><see langword="true" /> if this instance is active; otherwise, <see langword="false" />.</value>
	public bool Active { get; init; }

	/// <summary>
	/// Gets a value indicating whether this instance is a branch of work suitable for time entries.
	/// </summary>
	/// <value><see langword="true" /> if this instance is billable; otherwise, <see langword="false" />.</value>
	public bool Billable { get; init; }

	/// <summary>
	/// Gets a value indicating whether this instance is a flat fee or other pricing arrangement.
	/// </summary>
	/// <value><see langword="true" /> if this instance is fixed; otherwise, <see langword="false" />.</value>
	public bool Fixed { get; init; }

	/// <summary>
	/// Gets an identifier, typically the name, of the user who added this record.
	/// </summary>
	/// <value>The created by.</value>
	public string CreatedBy { get; init; }

	/// <summary>
	/// Gets a timestamp indicating when this instance was added.
	/// </summary>
	/// <value>The created at.</value>
	public DateTimeOffset CreatedAt { get; init; }

	/// <summary>
	/// Gets a timestamp indicating the most recent moment a change was made to this record.
	/// </summary>
	/// <value>The updated.</value>
	public DateTimeOffset Updated { get; init; }

	/// <summary>
	/// Gets a timestamp indicating when work commenced for this matter.
	/// </summary>
	/// <value>The opened.</value>
	public DateTimeOffset Opened { get; init; }
}
