/*
 * Maps four agent types (three Google Drive authentication agents and the shared Google API client
 * info agent) to display names read from the resource class, so output can show a readable name in
 * place of a type.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Extract.GoogleDrive;
using UniversalMigrator.Extract.GoogleDrive.Agents;
using Resources = UniversalMigrator.Resources;

namespace UniversalMigrator.Extract.GoogleDrive
{
	/// <summary>
	/// Summary: Provides friendly names for the types used in the output.
	/// </summary>
	internal class Localizer : OutputLocalizer
	{
		/// <summary>
		/// The base class calls this to build its lookup. Each key may appear only once, because
		/// the collection initializer calls Add, which throws on a duplicate type.
		/// </summary>
		protected override IDictionary<Type, String> CreateFriendlyTypeNames()
		{
			return
				new Dictionary<Type, string>()
				{
					{ typeof(UniversalMigrator.Extract.GoogleDrive.Agents.ApiClientAuthenticationAgent), Resources.GoogleDrive_Agents_ApiClientAuthenticationAgent_DisplayName() },
					{ typeof(UniversalMigrator.Extract.GoogleDrive.Agents.AccessTokenAuthenticationAgent), Resources.GoogleDrive_Agents_AccessTokenAuthenticationAgent_DisplayName() },
					{ typeof(UniversalMigrator.Extract.GoogleDrive.Agents.BrowserAuthenticationAgent), Resources.GoogleDrive_Agents_BrowserAuthenticationAgent_DisplayName() },
					{ typeof(UniversalMigrator.Common.Google.Agents.ApiClientInfoAgent), Resources.Common_Google_Agents_ApiClientInfoAgent_DisplayName() },
				}
				;
		}
	}
}
