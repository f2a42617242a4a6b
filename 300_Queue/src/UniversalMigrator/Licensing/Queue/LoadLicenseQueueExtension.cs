/*
 * Handles each queued item by fetching license strings for the current user through an API client,
 * compiling each with the license engine, and publishing the outcome. LoadLicensesStarting
 * receives the item before any work, and LoadLicensesFinished receives the compiled licenses
 * afterwards.
 */
using Framework;
using Framework.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Events.Async;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Licensing;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Licensing.Connectivity;

namespace UniversalMigrator.Licensing.Queue;

#nullable enable

public class LoadLicenseQueueExtension : QueuedTaskExtension
{
    public required LicenseEngine LicenseEngine { protected get; init; }

    protected override async Task ProcessItemAsync(Object Item, CancellationToken Token)
    {
        await LoadLicensesStarting.InvokeAsync(this, Item);
        
        List<CompiledLicenseCode> lRet = [];
        ImmutableList<CompiledLicenseCode> lRetImmutable;
        
        try
        {
            ApiClient lApiClient = new();
            String lLic = LicenseRequests.CurrentUser.Encode();
            ImmutableList<String> lLicenses = await lApiClient.GetLicenseAsync(lLic, Token);

            foreach (String lLicense in lLicenses)
            {
                // Strings for which TryLoad returns null are dropped, so one bad entry doesn't
                // stop the rest from loading.
                CompiledLicenseCode? lTmpLic = LicenseEngine.TryLoad(lLicense);

                if (lTmpLic is not null)
                {
                    lRet.Add(lTmpLic);
                }
            }
        }
        catch (Exception lException)
        {
            // Any failure, including cancellation, is only logged, and only if a logger is set;
            // nothing is rethrown.
            Logger?.Error(lException);
        }

        lRetImmutable = lRet.ToImmutableList();
        // This event is raised after success and failure alike, so a failure before any license
        // compiled yields an empty list.
        await LoadLicensesFinished.InvokeAsync(this, lRetImmutable);
    }

    public AsyncMethod<Object, Object> LoadLicensesStarting { get; } = new();
    public AsyncMethod<Object, ImmutableList<CompiledLicenseCode>> LoadLicensesFinished { get; } = new();
}
