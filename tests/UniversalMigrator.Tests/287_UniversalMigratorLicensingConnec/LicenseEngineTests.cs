/*
 * Checks that the licence engine loads only codes whose signature matches a trusted public key.
 * Each test signs a small JSON licence with a fresh P-256 key. The program's own engine, which
 * trusts no key, refuses that code. An engine given the public key loads and compiles it. Changed,
 * foreign-signed, uncompilable or malformed text is refused with errors and leaves LicenseCodes
 * empty.
 */
using System.Buffers.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Licensing;
using System.Text;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Tests.Licensing;

/// <summary>
/// Every key here is made at run time and thrown away; the program's own engine holds no key.
/// </summary>
public class LicenseEngineTests
{
	static readonly byte[] Content = Encoding.UTF8.GetBytes("""
		{"EngineActions":[{"Pattern":"^UniversalMigrator\\.Extract\\.","Action":"Force"}],
		 "SettingActions":[{"Property":"^Items_Max$","OldValue":"^null$","NewValue":"10"}]}
		""");

	/// <summary>
	/// A licence code is two Base64Url parts joined by a dot: the raw content, then the ECDSA
	/// SHA-256 signature over those same bytes.
	/// </summary>
	static string Sign(ECDsa Key, byte[] Content)
		=> $"{Base64Url.EncodeToString(Content)}.{Base64Url.EncodeToString(Key.SignData(Content, HashAlgorithmName.SHA256))}";

	static ECDsa NewKey() => ECDsa.Create(ECCurve.NamedCurves.nistP256);

	/// <summary>
	/// An engine that trusts one key given to it.
	/// </summary>
	sealed class TrustingEngine(ECDsa Key) : LicenseEngine<CompiledLicenseCode>([Key.ExportSubjectPublicKeyInfo()])
	{
		/// <summary>
		/// The signed-bad-content case reaches this step only after its signature has verified, so
		/// its refusal has to come from compiling.
		/// </summary>
		protected override CompiledLicenseCode Compile(ImmutableArray<byte> Content) => CompiledLicenseCode.Compile(Content);
	}

	[Fact]
	public void ProgramEngine_HasNoKey_AndRefusesEveryCode()
	{
		using var Key = NewKey();
		var Engine = new UniversalMigrator.Licensing.LicenseEngine();

		Assert.Null(Engine.TryLoad(Sign(Key, Content)));
		Assert.Throws<SecurityException>(() => Engine.Load(Sign(Key, Content)));
		Assert.Empty(Engine.LicenseCodes);
	}

	[Fact]
	public void CodeSignedWithATrustedKey_IsLoadedWithItsActions()
	{
		using var Key = NewKey();
		var Engine = new TrustingEngine(Key);

		Assert.True(Engine.TryLoad(Sign(Key, Content), out var Code, out var Errors));
		Assert.Empty(Errors);
		var Action = Assert.Single(Code.EngineActions);
		Assert.Equal(LicenseCodeItemAction.Force, Action.Action);
		Assert.Matches(Action.Pattern, "UniversalMigrator.Extract.Csv.MigrationEngineOptions");
		Assert.Equal("10", Assert.Single(Code.SettingActions).NewValue);
		Assert.Same(Code, Assert.Single(Engine.LicenseCodes));
	}

	[Theory]
	[InlineData("changed content")]
	[InlineData("unknown key")]
	[InlineData("signed bad content")]
	[InlineData("not a code")]
	public void CodeThatDoesNotVerifyOrCompile_IsRefused(string Case)
	{
		using var Key = NewKey();
		using var Other = NewKey();
		var Engine = new TrustingEngine(Key);

		// For changed content, the genuine signature is kept but the content is swapped for "{}",
		// so verification fails. The unknown-key case is signed by a key the engine was never
		// given. In the signed-bad-content case the signature is valid but the pattern "(" is not
		// a valid regex. The last text has no dot-separated parts at all.
		var Text = Case switch
		{
			"changed content" => $"{Base64Url.EncodeToString("{}"u8)}.{Sign(Key, Content).Split('.')[1]}",
			"unknown key" => Sign(Other, Content),
			"signed bad content" => Sign(Key, """{"EngineActions":[{"Pattern":"(","Action":"Force"}]}"""u8.ToArray()),
			_ => "not a licence code",
		};

		Assert.False(Engine.TryLoad(Text, out _, out var Errors));
		Assert.NotEmpty(Errors);
		Assert.Empty(Engine.LicenseCodes);
	}
}
