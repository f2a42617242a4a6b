/*
 * Record for a user account with identity, tenant, name, contact and status fields; its debugger
 * display shows UserName, with Email as postfix.
 */
using System;
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record UserJson : JsonBase<long>
{
	public string UserName
	{
		get;
		init;
	}

	/// <summary>
	/// A plain string; UserJsonTypes holds "Person" and "User" texts, but nothing here ties this
	/// property to them.
	/// </summary>
	public string Type
	{
		get;
		init;
	}

	public bool IsTallerelSystemAdmin
	{
		get;
		init;
	}

	public bool IsActive
	{
		get;
		init;
	}

	public DateTime CreatedAt
	{
		get;
		init;
	}

	public string TenantId
	{
		get;
		init;
	}

	public string CognitoUserId
	{
		get;
		init;
	}

	public string FirstName
	{
		get;
		init;
	}

	public string LastName
	{
		get;
		init;
	}

	/// <summary>
	/// Stored as given, not computed from FirstName and LastName here.
	/// </summary>
	public string FullName
	{
		get;
		init;
	}

	public string Email
	{
		get;
		init;
	}

	public string PictureUrl
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(UserName)
		.Postfix.Add(Email);
}
