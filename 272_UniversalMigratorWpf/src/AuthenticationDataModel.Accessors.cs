/*
 * Wraps the state of the partial AuthenticationDataModel class in private properties and Get/Set
 * methods, so other parts of the class reach its backing fields, cache-path settings and login
 * mode through one place. Each property in the FIELDS region forwards straight to one field, and
 * the Get/Set methods forward to those properties, so a read or write passes two thin layers
 * before it reaches storage. The Resolve methods build cache paths by handing an enable switch, a
 * configured path and a folder constant to Include_CachePath_Folders.GetCachePath, and they
 * recompute on every call. The mode methods compare or assign the single LoginMode value, so
 * selecting one mode replaces the previous one.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf
{
    public partial class AuthenticationDataModel : DisplayClass
    {
        #region [ ------ FIELDS ------ ]

        /// <summary>
        /// Reads and writes the isInitialized field, so this flag and any code that uses
        /// isInitialized share one value.
        /// </summary>
        bool IsPrivateCachePathFlag
        {
            get => isInitialized;
            set => isInitialized = value;
        }

        /// <summary>
        /// Backed by isDirty, so setting this flag also changes what isDirty reports elsewhere in
        /// the class.
        /// </summary>
        bool ServiceTokenCsvSaveToFlag
        {
            get => isDirty;
            set => isDirty = value;
        }

        string IsPrivateCachePathPathValue
        {
            get => isPrivateCachePathPath;
            set => isPrivateCachePathPath = value;
        }

        /// <summary>
        /// Stored in isLoginPending; a write here changes that field directly.
        /// </summary>
        bool ServiceTokenCsvLoadFromFlag
        {
            get => isLoginPending;
            set => isLoginPending = value;
        }

        string ServiceTokenCsvSaveToPathValue
        {
            get => serviceTokenCsvSaveToPath;
            set => serviceTokenCsvSaveToPath = value;
        }

        /// <summary>
        /// Stored in keyId rather than a field of its own name, so a write here replaces whatever
        /// keyId held.
        /// </summary>
        string ServiceTokenCsvLoadFromPathValue
        {
            get => keyId;
            set => keyId = value;
        }

        string UserCsvSaveToPathValue
        {
            get => userCsvSaveToPath;
            set => userCsvSaveToPath = value;
        }

        string UserCsvLoadFromPathValue
        {
            // Backed by csvFilePath, which any other code in the class that uses that field
            // shares.
            get => csvFilePath;
            set => csvFilePath = value;
        }

        string AccessTokenPathValue
        {
            get => accessTokenPath;
            set => accessTokenPath = value;
        }

        string RefreshTokenPathValue
        {
            get => refreshTokenPath;
            set => refreshTokenPath = value;
        }

        string SessionTokenPathValue
        {
            // Backed by refreshTokenValue, so this session-token path and that field always hold
            // the same string.
            get => refreshTokenValue;
            set => refreshTokenValue = value;
        }

        string ServiceTokenPathValue
        {
            get => serviceTokenPath;
            set => serviceTokenPath = value;
        }

        string UserPathValue
        {
            // Backed by secretValue; writing the user path overwrites that field.
            get => secretValue;
            set => secretValue = value;
        }

        string CsvPathValue
        {
            get => csvPath;
            set => csvPath = value;
        }

        string CustomPathValue
        {
            get => customPath;
            set => customPath = value;
        }

        bool UserCsvSaveToFlag
        {
            // Backed by hasBrowserApproval.
            get => hasBrowserApproval;
            set => hasBrowserApproval = value;
        }

        bool UserCsvLoadFromFlag
        {
            // Backed by hasMigratorApproval.
            get => hasMigratorApproval;
            set => hasMigratorApproval = value;
        }

        bool ServiceTokenFlag
        {
            // Backed by isBusyFlag, so this flag and isBusyFlag always agree.
            get => isBusyFlag;
            set => isBusyFlag = value;
        }

        /// <summary>
        /// Holds the busyCancellationSource instance; the setter only replaces the reference and
        /// does not cancel or dispose the previous source.
        /// </summary>
        SafeCancellationTokenSource CancellationSource
        {
            get => busyCancellationSource;
            set => busyCancellationSource = value;
        }

        bool IsCancelFlag
        {
            get => isCancelFlag;
            set => isCancelFlag = value;
        }

        string ProxyPathValue
        {
            // Backed by cachePathSubDirectory.
            get => cachePathSubDirectory;
            set => cachePathSubDirectory = value;
        }

        string ProxyNamePathValue
        {
            // Backed by cachePathActual.
            get => cachePathActual;
            set => cachePathActual = value;
        }

        #endregion

        #region [ ------ AUTHORIZATION CACHEPATH ------ ]

        /// <summary>
        /// Each Get/Set method below goes through its matching property, so if a property is
        /// pointed at another field, these methods follow it with no further change.
        /// </summary>
        private string GetIsPrivateCachePathPathValue()
        {
            return IsPrivateCachePathPathValue;
        }

        private void SetIsPrivateCachePathPathValue(string value)
        {
            IsPrivateCachePathPathValue = value;
        }

        /// <summary>
        /// Passes the Authorization_IsPrivate_CachePath switch, its configured path and the
        /// Authorization_UrlInvoker_CachePath folder constant; the result is not stored in
        /// IsPrivateCachePathPathValue, so callers must assign it themselves if they want it kept.
        /// </summary>
        private string ResolveIsPrivateCachePath()
        {
            return Include_CachePath_Folders.GetCachePath(Authorization_IsPrivate_CachePath, Authorization_IsPrivate_CachePath_Path, Include_CachePath_Folders.Authorization_UrlInvoker_CachePath);
        }

        private string GetServiceTokenCsvSaveToPathValue()
        {
            return ServiceTokenCsvSaveToPathValue;
        }

        private string GetServiceTokenCsvLoadFromPathValue()
        {
            return ServiceTokenCsvLoadFromPathValue;
        }

        private void SetServiceTokenCsvLoadFromPathValue(string value)
        {
            ServiceTokenCsvLoadFromPathValue = value;
        }

        private string GetUserCsvSaveToPathValue()
        {
            return UserCsvSaveToPathValue;
        }

        private void SetUserCsvSaveToPathValue(string value)
        {
            UserCsvSaveToPathValue = value;
        }

        private string GetUserCsvLoadFromPathValue()
        {
            return UserCsvLoadFromPathValue;
        }

        private void SetUserCsvLoadFromPathValue(string value)
        {
            UserCsvLoadFromPathValue = value;
        }

        private string GetAccessTokenPathValue()
        {
            return AccessTokenPathValue;
        }

        private void SetAccessTokenPathValue(string value)
        {
            AccessTokenPathValue = value;
        }

        private string GetRefreshTokenPathValue()
        {
            return RefreshTokenPathValue;
        }

        private void SetRefreshTokenPathValue(string value)
        {
            RefreshTokenPathValue = value;
        }

        private string GetSessionTokenPathValue()
        {
            return SessionTokenPathValue;
        }

        private void SetSessionTokenPathValue(string value)
        {
            SessionTokenPathValue = value;
        }

        private string GetServiceTokenPathValue()
        {
            return ServiceTokenPathValue;
        }

        private void SetServiceTokenPathValue(string value)
        {
            ServiceTokenPathValue = value;
        }

        private string GetUserPathValue()
        {
            return UserPathValue;
        }

        private void SetUserPathValue(string value)
        {
            UserPathValue = value;
        }

        private string GetCsvPathValue()
        {
            return CsvPathValue;
        }

        private void SetCsvPathValue(string value)
        {
            CsvPathValue = value;
        }

        private string GetCustomPathValue()
        {
            return CustomPathValue;
        }

        private void SetCustomPathValue(string value)
        {
            CustomPathValue = value;
        }

        /// <summary>
        /// Returns the current source object itself, so a caller that cancels it affects every
        /// holder of the same reference.
        /// </summary>
        private SafeCancellationTokenSource GetCancellationSource()
        {
            return CancellationSource;
        }

        private void SetCancellationSource(SafeCancellationTokenSource value)
        {
            CancellationSource = value;
        }

        private string GetProxyPathValue()
        {
            return ProxyPathValue;
        }

        private void SetProxyPathValue(string value)
        {
            ProxyPathValue = value;
        }

        /// <summary>
        /// Uses the same Authorization_ServiceTokenCsv_CachePath folder constant as
        /// ResolveServiceTokenCsvLoadFromPath, so save and load differ only in their own switch and
        /// configured path.
        /// </summary>
        private string ResolveServiceTokenCsvSaveToPath()
        {
            return Include_CachePath_Folders.GetCachePath(Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled, Authorization_ServiceTokenCsv_SaveTo_CachePath, Include_CachePath_Folders.Authorization_ServiceTokenCsv_CachePath);
        }

        /// <summary>
        /// Has no setter here; ProxyNamePathValue changes only through its property or the
        /// cachePathActual field.
        /// </summary>
        private string GetProxyNamePathValue()
        {
            return ProxyNamePathValue;
        }

        /// <summary>
        /// Reads ServiceTokenSaveTo, and the setter below writes that same member, so both calls
        /// act on ServiceTokenSaveTo.
        /// </summary>
        private string GetServiceTokenCsvLoadFromFallback()
        {
            return ServiceTokenSaveTo;
        }

        private void SetServiceTokenCsvLoadFromFallback(string value)
        {
            ServiceTokenSaveTo = value;
        }

        /// <summary>
        /// Differs from the save-side resolver only in taking the LoadFrom switch and path.
        /// </summary>
        private string ResolveServiceTokenCsvLoadFromPath()
        {
            return Include_CachePath_Folders.GetCachePath(Authorization_ServiceTokenCsv_LoadFrom_CachePath_Enabled, Authorization_ServiceTokenCsv_LoadFrom_CachePath, Include_CachePath_Folders.Authorization_ServiceTokenCsv_CachePath);
        }

        /// <summary>
        /// Returns ServiceTokenLoadFrom and has no setter.
        /// </summary>
        private string GetUserCsvSaveToFallback()
        {
            return ServiceTokenLoadFrom;
        }

        /// <summary>
        /// Reads UserSaveTo; SetUserCsvLoadFromFallback writes the same member.
        /// </summary>
        private string GetUserCsvLoadFromFallback()
        {
            return UserSaveTo;
        }

        private void SetUserCsvLoadFromFallback(string value)
        {
            UserSaveTo = value;
        }

        /// <summary>
        /// Shares the Authorization_UserCsv_CachePath folder constant with
        /// ResolveUserCsvLoadFromPath.
        /// </summary>
        private string ResolveUserCsvSaveToPath()
        {
            return Include_CachePath_Folders.GetCachePath(Authorization_UserCsv_SaveTo_CachePath_Enabled, Authorization_UserCsv_SaveTo_CachePath, Include_CachePath_Folders.Authorization_UserCsv_CachePath);
        }

        /// <summary>
        /// Returns UserLoadFrom and has no setter.
        /// </summary>
        private string GetCsvFallback()
        {
            return UserLoadFrom;
        }

        /// <summary>
        /// Reads PrivateSubPathValue, which SetCustomFallback writes.
        /// </summary>
        private string GetCustomFallback()
        {
            return PrivateSubPathValue;
        }

        private void SetCustomFallback(string value)
        {
            PrivateSubPathValue = value;
        }

        /// <summary>
        /// Takes the LoadFrom switch and path with the shared UserCsv folder constant.
        /// </summary>
        private string ResolveUserCsvLoadFromPath()
        {
            return Include_CachePath_Folders.GetCachePath(Authorization_UserCsv_LoadFrom_CachePath_Enabled, Authorization_UserCsv_LoadFrom_CachePath, Include_CachePath_Folders.Authorization_UserCsv_CachePath);
        }

        /// <summary>
        /// Returns UserCsvCachePath and has no setter.
        /// </summary>
        private string GetUserFallback()
        {
            return UserCsvCachePath;
        }

        #endregion

        #region [ ------ AUTHORIZATION MODE ------ ]

        /// <summary>
        /// Each Is...Mode method compares LoginMode with one AuthenticationDataModelMode member,
        /// and each Set...Mode method assigns that member; after SetCsvMode(true), IsCsvMode()
        /// returns true and every check against another member compares against Csv.
        /// </summary>
        private bool IsBrowserMode()
        {
            return LoginMode == AuthenticationDataModelMode.Browser;
        }

        /// <summary>
        /// The bool argument is not read, so SetBrowserMode(false) also sets LoginMode to Browser;
        /// the same holds for every Set...Mode method below.
        /// </summary>
        private void SetBrowserMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.Browser;
        }

        private bool IsBotClickerMode()
        {
            return LoginMode == AuthenticationDataModelMode.BotClicker;
        }

        private void SetBotClickerMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.BotClicker;
        }

        private bool IsSessionTokenMode()
        {
            return LoginMode == AuthenticationDataModelMode.SessionToken;
        }

        private void SetSessionTokenMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.SessionToken;
        }

        private bool IsAccessTokenMode()
        {
            return LoginMode == AuthenticationDataModelMode.AccessToken;
        }

        private void SetAccessTokenMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.AccessToken;
        }

        private bool IsRefreshTokenMode()
        {
            return LoginMode == AuthenticationDataModelMode.RefreshToken;
        }

        private void SetRefreshTokenMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.RefreshToken;
        }

        private bool IsServiceTokenMode()
        {
            return LoginMode == AuthenticationDataModelMode.ServiceToken;
        }

        private void SetServiceTokenMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.ServiceToken;
        }

        private bool IsUserMode()
        {
            return LoginMode == AuthenticationDataModelMode.User;
        }

        private void SetUserMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.User;
        }

        /// <summary>
        /// The CSV variants are separate enum members from their plain counterparts, so
        /// SetSessionTokenCsvMode selects SessionTokenCsv, not SessionToken.
        /// </summary>
        private bool IsSessionTokenCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.SessionTokenCsv;
        }

        private void SetSessionTokenCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.SessionTokenCsv;
        }

        private bool IsAccessTokenCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.AccessTokenCsv;
        }

        private void SetAccessTokenCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.AccessTokenCsv;
        }

        private bool IsRefreshTokenCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.RefreshTokenCsv;
        }

        private void SetRefreshTokenCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.RefreshTokenCsv;
        }

        private bool IsServiceTokenCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.ServiceTokenCsv;
        }

        private void SetServiceTokenCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.ServiceTokenCsv;
        }

        private bool IsUserCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.UserCsv;
        }

        private void SetUserCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.UserCsv;
        }

        private bool IsCsvMode()
        {
            return LoginMode == AuthenticationDataModelMode.Csv;
        }

        private void SetCsvMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.Csv;
        }

        /// <summary>
        /// Custom is the last mode handled here; the pair follows the same compare and assign
        /// pattern as the others.
        /// </summary>
        private bool IsCustomMode()
        {
            return LoginMode == AuthenticationDataModelMode.Custom;
        }

        private void SetCustomMode(bool value)
        {
            LoginMode = AuthenticationDataModelMode.Custom;
        }

        #endregion
    }
}
