using System.Buffers.Text;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;

namespace System.Security.Licensing;

/// <summary>
/// Verifies licence codes and keeps those that pass. A code is accepted only when its signature
/// (ECDSA, SHA-256) verifies with one of the public keys the engine was made with; only then is its
/// content compiled into a <typeparamref name="TCode" />. An engine without keys accepts nothing.
/// </summary>
public abstract class LicenseEngine<TCode>
	where TCode : class
{
	/// <param name="PublicKeys">The keys (X.509 SubjectPublicKeyInfo, DER) whose signatures are accepted.</param>
	protected LicenseEngine(IEnumerable<byte[]> PublicKeys)
	{
		this.PublicKeys = [.. PublicKeys.Select(x => x.ToImmutableArray())];
	}

	private ImmutableArray<ImmutableArray<byte>> PublicKeys { get; }

	private readonly Lock Sync = new();

	private ImmutableDictionary<string, TCode> Loaded = ImmutableDictionary<string, TCode>.Empty;

	/// <summary>
	/// The codes loaded so far, in load order; a code loaded twice is kept once.
	/// </summary>
	public ImmutableList<TCode> LicenseCodes { get; private set; } = [];

	/// <summary>
	/// Turns verified content into a code; an exception refuses the code.
	/// </summary>
	protected abstract TCode Compile(ImmutableArray<byte> Content);

	/// <summary>
	/// Reads the form of a code only; the signature is not checked here.
	/// </summary>
	public bool TryParse(string? Text, [NotNullWhen(true)] out LicenseCode? Code)
	{
		Code = null;

		var Parts = Text.EmptyIfNull().Trim().Split('.');

		if (Parts.Length == 2 && Parts.All(x => x.Length > 0 && Base64Url.IsValid(x)))
		{
			Code = new LicenseCode
			{
				Content = [.. Base64Url.DecodeFromChars(Parts[0])],
				Signature = [.. Base64Url.DecodeFromChars(Parts[1])],
			};
		}

		return Code is not null;
	}

	public bool TryValidate(LicenseCode Code)
	{
		return Validate(Code, []) is not null;
	}

	public bool TryValidate(string? Text)
	{
		return TryValidate(Text, out _, out _);
	}

	/// <summary>
	/// Parses, verifies and compiles a code without loading it; <paramref name="Errors" /> says why
	/// a code was refused.
	/// </summary>
	public bool TryValidate(string? Text, [NotNullWhen(true)] out TCode? Code, out ImmutableList<Exception> Errors)
	{
		List<Exception> Found = [];
		Code = null;

		if (TryParse(Text, out var Parsed))
			Code = Validate(Parsed, Found);
		else
			Found.Add(new FormatException("The license code is not in a valid format."));

		Errors = [.. Found];
		return Code is not null;
	}

	public TCode? TryLoad(string? Text)
	{
		return TryLoad(Text, out var Code, out _) ? Code : null;
	}

	/// <summary>
	/// Validates a code and adds it to <see cref="LicenseCodes" />.
	/// </summary>
	public bool TryLoad(string? Text, [NotNullWhen(true)] out TCode? Code, out ImmutableList<Exception> Errors)
	{
		if (TryValidate(Text, out Code, out Errors))
		{
			var Id = Text!.Trim();

			lock (Sync)
			{
				if (Loaded.TryGetValue(Id, out var Existing))
				{
					Code = Existing;
				}
				else
				{
					Loaded = Loaded.Add(Id, Code);
					LicenseCodes = LicenseCodes.Add(Code);
				}
			}
		}

		return Code is not null;
	}

	/// <summary>
	/// Like <see cref="TryLoad(string?)" />, but a refused code throws the first reason.
	/// </summary>
	public TCode Load(string? Text)
	{
		if (!TryLoad(Text, out var Code, out var Errors))
			ExceptionDispatchInfo.Throw(Errors[0]);

		return Code;
	}

	private TCode? Validate(LicenseCode Code, List<Exception> Errors)
	{
		TCode? Result = null;

		if (PublicKeys.IsEmpty)
		{
			Errors.Add(new SecurityException("No license keys are configured, so no license code can be verified."));
		}
		else if (!PublicKeys.Any(Key => Verifies(Key, Code)))
		{
			Errors.Add(new SecurityException("The license code is not signed with a known license key."));
		}
		else
		{
			try
			{
				Result = Compile(Code.Content);
			}
			catch (Exception E)
			{
				Errors.Add(E);
			}
		}

		return Result;
	}

	private static bool Verifies(ImmutableArray<byte> PublicKey, LicenseCode Code)
	{
		try
		{
			using var Key = ECDsa.Create();
			Key.ImportSubjectPublicKeyInfo(PublicKey.AsSpan(), out _);

			return Key.VerifyData(Code.Content.AsSpan(), Code.Signature.AsSpan(), HashAlgorithmName.SHA256);
		}
		catch (CryptographicException)
		{
			// A key that is not an EC public key verifies nothing.
			return false;
		}
	}
}
