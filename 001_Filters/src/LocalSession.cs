using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

/// <summary>
/// A session for an account kept on this computer. Accounts are stored in a file under the user's
/// application-data folder, each with a salted hash of its password (never the password).
/// </summary>
public class LocalSession : Session
{
	public class Account
	{
		public string username, section, firstName, lastName;
		public string salt, hash;
	}

	private const int HashIterations = 10000;
	private Account user;

	private static string AccountsFile {
		get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DALRITO Level Builder"), "LocalUsers.xml"); }
	}

	/// <summary>Local accounts need a user application-data folder.</summary>
	public static bool IsAvailable()
	{
		return !string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
	}

	public override bool IsOnline()
	{
		return user != null;
	}

	/// <summary>SUCCESS signs the account in; ERROR_SEARCH means no such user or a wrong password.</summary>
	public override void Login(string username, string password, Action<LoginResult> callback)
	{
		LoginResult result;
		if (!IsAvailable()) {
			result = LoginResult.ERROR_NO_ACCESS;
		} else {
			try {
				var account = Find(Load(), username);
				if (account != null && Hash(password, Convert.FromBase64String(account.salt)).SequenceEqual(Convert.FromBase64String(account.hash))) {
					user = account;
					result = LoginResult.SUCCESS;
				} else {
					result = LoginResult.ERROR_SEARCH;
				}
			} catch (UnauthorizedAccessException) {
				result = LoginResult.ERROR_NO_ACCESS;
			} catch (Exception) {
				result = LoginResult.ERROR_UNKNOWN;
			}
		}
		callback(result);
	}

	/// <summary>
	/// Creates an account; ERROR_SEARCH means the username is already taken, ERROR_NO_ACCESS that
	/// accounts cannot be written here.
	/// </summary>
	public LoginResult NewUser(string username, string password, string section, string firstName, string lastName)
	{
		if (!IsAvailable()) {
			return LoginResult.ERROR_NO_ACCESS;
		}
		try {
			var accounts = Load();
			if (Find(accounts, username) != null) {
				return LoginResult.ERROR_SEARCH;
			}
			var salt = new byte[16];
			using (var rng = RandomNumberGenerator.Create()) {
				rng.GetBytes(salt);
			}
			accounts.Add(new Account {
				username = username, section = section, firstName = firstName, lastName = lastName,
				salt = Convert.ToBase64String(salt), hash = Convert.ToBase64String(Hash(password, salt))
			});
			Directory.CreateDirectory(Path.GetDirectoryName(AccountsFile));
			using (var stream = File.Create(AccountsFile)) {
				new XmlSerializer(typeof(List<Account>)).Serialize(stream, accounts);
			}
			return LoginResult.SUCCESS;
		} catch (UnauthorizedAccessException) {
			return LoginResult.ERROR_NO_ACCESS;
		} catch (Exception) {
			return LoginResult.ERROR_UNKNOWN;
		}
	}

	private static Account Find(List<Account> accounts, string username)
	{
		return accounts.FirstOrDefault(a => string.Equals(a.username, username, StringComparison.OrdinalIgnoreCase));
	}

	private static List<Account> Load()
	{
		if (!File.Exists(AccountsFile)) {
			return new List<Account>();
		}
		using (var stream = File.OpenRead(AccountsFile)) {
			return (List<Account>)new XmlSerializer(typeof(List<Account>)).Deserialize(stream);
		}
	}

	private static byte[] Hash(string password, byte[] salt)
	{
		using (var kdf = new Rfc2898DeriveBytes(password, salt, HashIterations)) {
			return kdf.GetBytes(32);
		}
	}
}
