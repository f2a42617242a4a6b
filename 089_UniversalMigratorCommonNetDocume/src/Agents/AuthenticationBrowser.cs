/*
 * Exposes the application-based browser login under a plain name and adds nothing of its own.
 */
using Microsoft.Playwright;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AuthenticationBrowser : AuthenticationBrowser_FromApp
{
}
