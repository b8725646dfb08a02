/*
 * Runs the launcher's startup licence check as a chain of seven steps and keeps the process-wide
 * state that the rest of the launcher reads and writes. Each step is a method that takes the token
 * produced by the step before it, rejects a zero token, does its work, and derives a new token
 * from the old one, the step name, the machine and the user. The steps pass data forward through
 * AppState: the HWID read from the premium file is verified against its signature and checked, and
 * the resulting licence is stored and then applied. Any failure stops the chain and ends in a
 * logged error and a modal message box. AppState also holds the paths, settings flags and update
 * lists; UpdateFile describes one entry in those lists, and AppConstants holds fixed names and the
 * language table.
 */
namespace App.Licensing
{
    internal static class LicenseValidator
    {
        /// <summary>
        /// Returns true only when every step completes, and false after showing an error box
        /// otherwise; callers are expected to stop starting the launcher on false.
        /// </summary>
        public static bool TryValidateLicense()
        {
            try
            {
                // Nested calls run from the inside out: debugger check, resolver, fonts, HWID,
                // signature, licence check, then apply. The order is required because
                // StepVerifySignature and StepCheckLicense read AppState.LicenseHwid, which
                // StepReadHwid sets, and StepApplyLicense reads AppState.License, which
                // StepCheckLicense sets. Each step's return value is the next step's token
                // argument.
                StepApplyLicense(StepCheckLicense(StepVerifySignature(StepReadHwid(StepLoadFonts(StepRegisterResolver(StepCheckDebugger()))))));
                ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1018(), Resources.ResourceStrings.GetString1019());
                return true;
            }
            catch (LicenseException licenseError)
            {
                // Expected licence failures are logged and flushed before the modal box blocks,
                // and their message is shown to the user unchanged.
                ErrorReporter.LogErrorAndFlush(Resources.ResourceStrings.GetString1018(), licenseError.Message);
                global::System.Windows.MessageBox.Show(licenseError.Message, Resources.ResourceStrings.GetString883(), global::System.Windows.MessageBoxButton.OK, global::System.Windows.MessageBoxImage.Hand);
                return false;
            }
            catch (global::System.Exception error)
            {
                // Any other exception gets a generic prefix in front of its message, both in the
                // log and in the box, so it reads differently from a LicenseException.
                ErrorReporter.LogErrorAndFlush(Resources.ResourceStrings.GetString1018(), Resources.ResourceStrings.GetString1020() + error.Message);
                global::System.Windows.MessageBox.Show(Resources.ResourceStrings.GetString1021() + error.Message, Resources.ResourceStrings.GetString883(), global::System.Windows.MessageBoxButton.OK, global::System.Windows.MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Builds a 64-bit value from a SHA-256 hash of the seed, step name, machine name and user
        /// name, so the same seed gives different tokens on different machines or accounts.
        /// </summary>
        private static ulong DeriveToken(ulong seed, string stepName)
        {
            // The layout of these four values comes from the resource format string; the input is
            // UTF-8 encoded before hashing.
            string input = global::System.String.Format(Resources.ResourceStrings.GetString1022(), seed, stepName, global::System.Environment.MachineName, global::System.Environment.UserName);
            byte[] hash = global::System.Security.Cryptography.SHA256.Create().ComputeHash(global::System.Text.Encoding.UTF8.GetBytes(input));
            ulong token = 0uL;
            // Packs the first 8 of the 32 hash bytes big-endian: bytes 01 02 03 04 05 06 07 08
            // become 0x0102030405060708. The remaining bytes are ignored.
            for (int i = 0; i < 8; i++)
            {
                token = (token << 8) | hash[i];
            }
            return token;
        }

        /// <summary>
        /// Zero is the only value rejected; any other token passes. The message places the step
        /// name between two resource strings.
        /// </summary>
        private static void EnsureToken(ulong token, string stepName)
        {
            if (token == 0uL)
            {
                throw new LicenseException(Resources.ResourceStrings.GetString1023() + stepName + Resources.ResourceStrings.GetString1024());
            }
        }

        /// <summary>
        /// Head of the chain: it takes no token, runs the debugger guard before anything else, and
        /// starts from a fixed seed.
        /// </summary>
        private static ulong StepCheckDebugger()
        {
            DebuggerGuard.EnforceNoDebugger();
            ulong token = DeriveToken(16045690984503098046uL, Resources.ResourceStrings.GetString1025());
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1026(), Resources.ResourceStrings.GetString1027());
            return token;
        }

        /// <summary>
        /// Registers the assembly resolver before the font and licence steps run.
        /// </summary>
        private static ulong StepRegisterResolver(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1028());
            AssemblyResolver.RegisterAssemblyResolver();
            ulong next = DeriveToken(token, Resources.ResourceStrings.GetString1028());
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1029(), Resources.ResourceStrings.GetString1030());
            return next;
        }

        /// <summary>
        /// Loads the embedded fonts after the resolver is in place and before the licence data is
        /// read.
        /// </summary>
        private static ulong StepLoadFonts(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1031());
            FontLoader.LoadEmbeddedFonts();
            ulong next = DeriveToken(token, Resources.ResourceStrings.GetString1031());
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1032(), Resources.ResourceStrings.GetString1033());
            return next;
        }

        /// <summary>
        /// Reads the HWID from the premium file and stores it in AppState for the signature and
        /// licence steps. A null, empty or whitespace-only value stops the chain with a
        /// LicenseException.
        /// </summary>
        private static ulong StepReadHwid(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1034());
            string hwid = ConfigReader.ReadHwid(AppState.PremiumPath);
            if (string.IsNullOrWhiteSpace(hwid))
            {
                throw new LicenseException(Resources.ResourceStrings.GetString1035());
            }
            // Stored before the launch config is applied, so the HWID is already in AppState while
            // ApplyLaunchConfig runs.
            AppState.LicenseHwid = hwid;
            SettingsApplier.ApplyLaunchConfig(ConfigReader.LoadLaunchConfig(AppState.PremiumPath));
            // Mixes the HWID's hash code into the token with XOR before deriving, so the next
            // token also depends on the HWID text.
            ulong next = DeriveToken(token ^ (ulong)hwid.GetHashCode(), Resources.ResourceStrings.GetString1034());
            // Logs at most the first 8 characters of the HWID: Min(8, Length) keeps a 5-character
            // HWID whole and cuts a 40-character one to 8.
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1036(), Resources.ResourceStrings.GetString1037() + hwid.Substring(0, global::System.Math.Min(8, hwid.Length)) + Resources.ResourceStrings.GetString1038());
            return next;
        }

        /// <summary>
        /// Reads the signature from the same premium file and checks it against the HWID stored by
        /// the previous step. A blank signature and a failed check raise different messages.
        /// </summary>
        private static ulong StepVerifySignature(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1039());
            string signature = ConfigReader.ReadSignature(AppState.PremiumPath);
            if (string.IsNullOrWhiteSpace(signature))
            {
                throw new LicenseException(Resources.ResourceStrings.GetString1040());
            }
            // VerifySignature turns any internal exception into false, so a malformed signature
            // also ends up here as a LicenseException.
            if (!VerifySignature(AppState.LicenseHwid, signature))
            {
                throw new LicenseException(Resources.ResourceStrings.GetString1041());
            }
            ulong next = DeriveToken(token ^ (ulong)signature.GetHashCode(), Resources.ResourceStrings.GetString1039());
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1042(), Resources.ResourceStrings.GetString1043());
            return next;
        }

        /// <summary>
        /// Asks LicenseChecker about the stored HWID. A result whose Valido is false stops the
        /// chain, and its ErrorReason becomes the message the user sees.
        /// </summary>
        private static ulong StepCheckLicense(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1044());
            LicenseResult result = LicenseChecker.CheckLicense(AppState.LicenseHwid, Resources.ResourceStrings.GetString1045());
            if (!result.Valido)
            {
                throw new LicenseException(result.ErrorReason);
            }
            // Kept in AppState so StepApplyLicense and IsLicenseValid can read it later.
            AppState.License = result;
            ulong next = DeriveToken(token ^ (ulong)result.Status.GetHashCode(), Resources.ResourceStrings.GetString1044());
            // The log line carries the licence Status and DiasRestantes, the latter passed through
            // a resource format string.
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1046(), Resources.ResourceStrings.GetString1047() + result.Status + Resources.ResourceStrings.GetString912() + string.Format(Resources.ResourceStrings.GetString1048(), result.DiasRestantes));
            return next;
        }

        /// <summary>
        /// End of the chain: it returns no token and applies the configuration bundle from the
        /// licence that StepCheckLicense stored.
        /// </summary>
        private static void StepApplyLicense(ulong token)
        {
            EnsureToken(token, Resources.ResourceStrings.GetString1049());
            SettingsApplier.ApplyConfigBundle(AppState.License);
            ErrorReporter.LogInfo(Resources.ResourceStrings.GetString1050(), Resources.ResourceStrings.GetString1051());
        }

        /// <summary>
        /// Returns true only when the RSA public key validates the signature over the UTF-8 bytes
        /// of the data. Every exception on the way is logged and reported as false.
        /// </summary>
        private static bool VerifySignature(string data, string signature)
        {
            try
            {
                string pem = GetPublicKeyPem();
                byte[] dataBytes = global::System.Text.Encoding.UTF8.GetBytes(data);
                // Invalid Base64 throws a FormatException here, which the catch below turns into
                // false.
                byte[] signatureBytes = global::System.Convert.FromBase64String(signature);
                // The provider built from the PEM text is disposed when the using block ends,
                // whether verification succeeds or throws.
                using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = PublicKeyParser.FromPem(pem))
                {
                    // The hash algorithm is chosen by name from a resource string and mapped to
                    // its OID before verification.
                    return rsa.VerifyData(dataBytes, global::System.Security.Cryptography.CryptoConfig.MapNameToOID(Resources.ResourceStrings.GetString977()), signatureBytes);
                }
            }
            catch (global::System.Exception error)
            {
                Logger.LogException(Resources.ResourceStrings.GetString1052(), error);
                return false;
            }
        }

        /// <summary>
        /// Supplies the PEM-encoded public key text used by VerifySignature.
        /// </summary>
        private static string GetPublicKeyPem()
        {
            return Base64TextJoiner.GetDefaultText();
        }
    }
    /// <summary>
    /// Marks the expected licence failures whose message is shown to the user as is, unlike other
    /// exceptions, which get a generic prefix.
    /// </summary>
    internal sealed class LicenseException : global::System.Exception
    {
        public LicenseException(string message)
            : base(message)
        {
        }
    }
    /// <summary>
    /// Static, process-wide state shared by the whole launcher. File paths are computed once from
    /// the application base directory, while settings, licence data and update progress can be
    /// changed through setters.
    /// </summary>
    internal static class AppState
    {
        private static global::LauncherPro.Views.MainWindow mainWindow;

        private static global::LauncherPro.Views.Options optionsWindow;

        public static string LicenseHwid
        {
            get
            {
                return licenseHwid;
            }
            set
            {
                licenseHwid = value;
            }
        }

        public static LicenseResult License
        {
            get
            {
                return license;
            }
            set
            {
                license = value;
            }
        }

        public static string ServerUrl
        {
            get
            {
                return serverUrl;
            }
            set
            {
                serverUrl = value;
            }
        }

        public static string BinaryName
        {
            get
            {
                return binaryName;
            }
            set
            {
                binaryName = value;
            }
        }

        public static string MuVersion
        {
            get
            {
                return muVersion;
            }
            set
            {
                muVersion = value;
            }
        }

        public static string ConnectParameter
        {
            get
            {
                return connectParameter;
            }
            set
            {
                connectParameter = value;
            }
        }

        /// <summary>
        /// UseConnectParam and UseConnectParameter are backed by two separate fields and are set
        /// independently.
        /// </summary>
        public static bool UseConnectParam
        {
            get
            {
                return useConnectParam;
            }
            set
            {
                useConnectParam = value;
            }
        }

        public static bool UseConnectParameter
        {
            get
            {
                return useConnectParameter;
            }
            set
            {
                useConnectParameter = value;
            }
        }

        public static bool DebugMode
        {
            get
            {
                return debugMode;
            }
            set
            {
                debugMode = value;
            }
        }

        public static string CultureInfoLang
        {
            get
            {
                return cultureInfoLang;
            }
            set
            {
                cultureInfoLang = value;
            }
        }

        public static int SlideIntervalSeconds
        {
            get
            {
                return slideIntervalSeconds;
            }
            set
            {
                slideIntervalSeconds = value;
            }
        }

        public static bool MultiLoginEnabled
        {
            get
            {
                return multiLoginEnabled;
            }
            set
            {
                multiLoginEnabled = value;
            }
        }

        public static int MaxResolution
        {
            get
            {
                return maxResolution;
            }
            set
            {
                maxResolution = value;
            }
        }

        public static bool Plugin1Active
        {
            get
            {
                return plugin1Active;
            }
            set
            {
                plugin1Active = value;
            }
        }

        public static string Plugin1Name
        {
            get
            {
                return plugin1Name;
            }
            set
            {
                plugin1Name = value;
            }
        }

        /// <summary>
        /// Fixed at type initialisation from the AppDomain base directory; it has no setter.
        /// </summary>
        public static string BaseDirectory
        {
            get
            {
                return baseDirectory;
            }
        }

        public static string LauncherOptionPath
        {
            get
            {
                return launcherOptionPath;
            }
        }

        public static string SettingsPath
        {
            get
            {
                return settingsPath;
            }
        }

        /// <summary>
        /// Unlike the other paths, this one has a setter, so it can be pointed away from the base
        /// directory after startup.
        /// </summary>
        public static string XAccountsPath
        {
            get
            {
                return xAccountsPath;
            }
            set
            {
                xAccountsPath = value;
            }
        }

        public static string PremiumPath
        {
            get
            {
                return premiumPath;
            }
        }

        public static string IconPath
        {
            get
            {
                return iconPath;
            }
        }

        /// <summary>
        /// The list reference never changes, but its contents do; ResetUpdateState clears it in
        /// place.
        /// </summary>
        public static global::System.Collections.Generic.List<UpdateFile> Files
        {
            get
            {
                return files;
            }
        }

        public static global::System.Collections.Generic.List<UpdateFile> FilesToUpdate
        {
            get
            {
                return filesToUpdate;
            }
        }

        public static long TotalUpdateBytes
        {
            get
            {
                return totalUpdateBytes;
            }
            set
            {
                totalUpdateBytes = value;
            }
        }

        public static long DownloadedBytes
        {
            get
            {
                return downloadedBytes;
            }
            set
            {
                downloadedBytes = value;
            }
        }

        public static bool StartEnabled
        {
            get
            {
                return startEnabled;
            }
            set
            {
                startEnabled = value;
            }
        }

        public static bool IsLicenseValid
        {
            get
            {
                // True only when a licence is set, its Valido flag is true, and its Status equals
                // the expected resource string, ignoring case. The default empty LicenseResult is
                // not null, so only the other two tests can fail for it.
                return (License != null) && License.Valido && string.Equals(License.Status, Resources.ResourceStrings.GetString047(), global::System.StringComparison.OrdinalIgnoreCase);
            }
        }

        public static int UpdatedFilesCount
        {
            get
            {
                return updatedFilesCount;
            }
            set
            {
                updatedFilesCount = value;
            }
        }

        public static global::LauncherPro.Views.MainWindow MainWindow
        {
            get
            {
                return mainWindow;
            }
            set
            {
                mainWindow = value;
            }
        }

        public static global::LauncherPro.Views.Options OptionsWindow
        {
            get
            {
                return optionsWindow;
            }
            set
            {
                optionsWindow = value;
            }
        }

        /// <summary>
        /// Returns the culture name for the given language value.
        /// </summary>
        public static string LanguageNameOf(LauncherLanguage language)
        {
            // The enum value is used directly as an array position, so LauncherLanguage values
            // must match the order of AppConstants.LanguageNames.
            int index = (int)language;
            // With five names, positions 0 to 4 are returned; a negative value or a value of 5 or
            // more gets the fallback name instead.
            if (index >= 0 && index < AppConstants.LanguageNames.Length)
            {
                return AppConstants.LanguageNames[index];
            }
            return Resources.ResourceStrings.GetString257();
        }

        /// <summary>
        /// Returns the culture name for the given integer value.
        /// </summary>
        public static string LanguageNameByIndex(int index)
        {
            // Integers that are not defined members of LauncherLanguage return the fallback
            // without indexing the array.
            if (global::System.Enum.IsDefined(typeof(LauncherLanguage), index))
            {
                return LanguageNameOf((LauncherLanguage)index);
            }
            return Resources.ResourceStrings.GetString257();
        }

        /// <summary>
        /// Parses a culture name string (case-insensitive) and returns the enum value.
        /// Defaults to EnUs if the string is not recognized.
        /// </summary>
        public static LauncherLanguage LanguageFromName(string name)
        {
            // Linear case-insensitive search; the first matching position is cast back to the
            // enum. A null or unknown name matches no entry and falls through to EnUs.
            for (int i = 0; i < AppConstants.LanguageNames.Length; i++)
            {
                if (string.Equals(AppConstants.LanguageNames[i], name, global::System.StringComparison.OrdinalIgnoreCase))
                {
                    return (LauncherLanguage)i;
                }
            }
            return LauncherLanguage.EnUs;
        }

        /// <summary>
        /// Clears both file lists and zeroes the byte counters before a new update pass.
        /// UpdatedFilesCount is left unchanged.
        /// </summary>
        public static void ResetUpdateState()
        {
            Files.Clear();
            FilesToUpdate.Clear();
            TotalUpdateBytes = 0L;
            DownloadedBytes = 0L;
            StartEnabled = false;
        }

        private static string licenseHwid = string.Empty;

        /// <summary>
        /// Starts as an empty result rather than null, so License can be read before the licence
        /// check has run.
        /// </summary>
        private static LicenseResult license = new LicenseResult();

        private static string serverUrl = string.Empty;

        private static string binaryName = string.Empty;

        private static string muVersion = Resources.ResourceStrings.GetString010();

        private static string connectParameter = string.Empty;

        private static bool useConnectParam = false;

        private static bool useConnectParameter = false;

        private static bool debugMode = false;

        /// <summary>
        /// Defaults to the same resource string that LanguageNameOf returns as its fallback.
        /// </summary>
        private static string cultureInfoLang = Resources.ResourceStrings.GetString257();

        /// <summary>
        /// Default slide interval in seconds, used until a setter changes it.
        /// </summary>
        private static int slideIntervalSeconds = 5;

        private static bool multiLoginEnabled = false;

        private static int maxResolution = 10;

        private static bool plugin1Active = false;

        private static string plugin1Name = string.Empty;

        private static readonly string baseDirectory = global::System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Like the other readonly paths, this is combined with the base directory once, when the
        /// type is initialised.
        /// </summary>
        private static readonly string launcherOptionPath = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, Resources.ResourceStrings.GetString1053());

        private static readonly string settingsPath = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, Resources.ResourceStrings.GetString1054());

        private static string xAccountsPath = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, Resources.ResourceStrings.GetString1055());

        private static readonly string premiumPath = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, Resources.ResourceStrings.GetString1056());

        private static readonly string iconPath = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, Resources.ResourceStrings.GetString1057());

        private static readonly global::System.Collections.Generic.List<UpdateFile> files = new global::System.Collections.Generic.List<UpdateFile>();

        private static readonly global::System.Collections.Generic.List<UpdateFile> filesToUpdate = new global::System.Collections.Generic.List<UpdateFile>();

        private static long totalUpdateBytes = 0L;

        private static long downloadedBytes = 0L;

        private static bool startEnabled = false;

        private static int updatedFilesCount = 0;
    }
    /// <summary>
    /// One entry in the update lists: a path relative to the launcher folder, the expected hash,
    /// and the size in bytes.
    /// </summary>
    internal sealed class UpdateFile
    {
        private long size;

        /// <summary>
        /// Set for a file that was skipped because it was locked.
        /// </summary>
        private bool skippedDueToFileLock;

        public string RelativePath
        {
            get
            {
                return relativePath;
            }
            set
            {
                relativePath = value;
            }
        }

        public string Hash
        {
            get
            {
                return hash;
            }
            set
            {
                hash = value;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public bool SkippedDueToFileLock
        {
            get
            {
                return skippedDueToFileLock;
            }
            set
            {
                skippedDueToFileLock = value;
            }
        }

        /// <summary>
        /// Path and hash start as empty strings rather than null.
        /// </summary>
        private string relativePath = string.Empty;

        private string hash = string.Empty;
    }
    /// <summary>
    /// Fixed file names, folder names, header names and defaults shared across the launcher.
    /// </summary>
    internal static class AppConstants
    {
        public const string LauncherFolderName = "LauncherCalvira";

        public const string LauncherName = "Launcher";

        public const string LauncherOptionFile = "LauncherOption.if";

        public const string SettingsFile = "Settings.ini";

        public const string XAccountsFile = "xAccounts.ini";

        /// <summary>
        /// Relative to the launcher folder, with Windows-style separators.
        /// </summary>
        public const string PremiumFile = "Data\\ZensaVel\\ZensaVel.premium";

        public const string IconFile = "Data\\ZensaVel\\MuOnline.ico";

        /// <summary>
        /// Registry subkey path where configuration is kept.
        /// </summary>
        public const string ConfigRegistryKey = "Software\\Webzen\\Mu\\Config";

        /// <summary>
        /// Name of the request header that carries the licence HWID.
        /// </summary>
        public const string HwidHeaderName = "X-License-HWID";

        public const int DefaultRetryCount = 10;

        public const string PatchListFile = "ListaPatch.txt";

        public const string ArchiveExtension = ".zip";

        public const string DefaultCultureName = "en-US";

        public const string ZeroValueText = "0";

        public const string LogEndpointUrl = "https://logs.example/api/launcher/log";

        /// <summary>
        /// Culture names indexed by language enum value.
        /// </summary>
        public static readonly string[] LanguageNames = new[]
        {
            Resources.ResourceStrings.GetString259(),
            Resources.ResourceStrings.GetString257(),
            Resources.ResourceStrings.GetString262(),
            Resources.ResourceStrings.GetString264(),
            Resources.ResourceStrings.GetString266()
        };
    }
}
