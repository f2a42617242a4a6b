namespace UniversalMigrator.Wpf;

/// <summary>
/// The stored values that the wrappers and fallbacks in AuthenticationDataModel.Accessors.cs read and
/// write; the part of the class that declared them is not in this repository, so each is plain
/// storage here.
/// </summary>
public partial class AuthenticationDataModel
{
	private bool isInitialized;
	private bool isDirty;
	private string isPrivateCachePathPath;
	private bool isLoginPending;
	private string serviceTokenCsvSaveToPath;
	private string keyId;
	private string userCsvSaveToPath;
	private string csvFilePath;
	private string accessTokenPath;
	private string refreshTokenPath;
	private string refreshTokenValue;
	private string serviceTokenPath;
	private string secretValue;
	private string csvPath;
	private string customPath;
	private bool hasBrowserApproval;
	private bool hasMigratorApproval;
	private bool isBusyFlag;
	private SafeCancellationTokenSource busyCancellationSource;
	private bool isCancelFlag;
	private string cachePathSubDirectory;
	private string cachePathActual;

	private string ServiceTokenSaveTo { get; set; }
	private string ServiceTokenLoadFrom { get; set; }
	private string UserSaveTo { get; set; }
	private string UserLoadFrom { get; set; }
	private string PrivateSubPathValue { get; set; }
	private string UserCsvCachePath { get; set; }

	/// <summary>
	/// Stores a property's value; the change notification comes from the model's
	/// NotifyPropertyChanged aspect, which is not woven here.
	/// </summary>
	protected void SetProperty<T>(ref T Field, T Value)
	{
		Field = Value;
	}
}
