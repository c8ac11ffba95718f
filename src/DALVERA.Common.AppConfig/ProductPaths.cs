using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DALVERA.Common.AppConfig;

/// <summary>
/// Centralizes information and functions related to paths to local files and folders used in the product.
/// </summary>
public class ProductPaths {
    /// <summary>
    /// If this environment variable is set, it replaces {ProgramData} and the release-number
    /// subfolder is dropped (see SetupFolders).
    /// </summary>
    private const string _progDataEnvVariable = "IxsabexProgramData"; // allows developers to set an application-defined location
    private const string _dalveraRootFolder = @"Ixsabex\DALVERA"; // product code name is 'DALVERA'
    private const string _removeableMediaRootFolder = @"Ixsabex\UVCS";

    // All folders listed here are located under the _dalveraRootFolder (including release number)
    // The 'ProductPaths.ProgramDataFolder' folder (e.g. C:\ProgramData\Ixsabex\DALVERA\REL_02.03)
    private const string _configFolder = @"Configurations";
    private const string _certificateFolder = @"Certificates";
    private const string _dataFolder = @"Data"; // executable location needs this; it's installed locally by the installer
    private const string _dataJsonFiles = "DataJsonFiles";
    /// <summary>
    /// The trailing backslash carries into DoctorsPath and SystemPath, so those paths end with a
    /// separator.
    /// </summary>
    private const string _doctorsFolder = @"Doctors\";
    private const string _systemFolder = @"System\";
    private const string _toolsFolder = @"Tools";

    // log folder constants
    private const string _logFolder = @"AuxiliaryLogs";
    private const string _eventLogFolder = @"EventLogs";
    private const string _logArchiveFolder = @"_LogArchive";
    private const string _caseLogsFolder = "CaseLogs";

    private const string _voiceFolder = "Audio"; // relative to locale folder


    // set the paths to those that are hard-coded but will likely stay the same for a while
    static ProductPaths() {
        // ReleaseNumber must be assigned before SetupFolders, which expands {ReleaseNumber} with
        // it.
        ReleaseNumber = GetReleaseNumber();
        // The macro string has no {ReleaseNumber}, so the empty default release number has no
        // effect here.
        ProgramExecutableFolder = ProductPaths.ExpandPathMacros("{ExecutableFolder}");

        // Runs on first use of any ProductPaths member. A failure here, such as a missing entry
        // assembly or an unwritable folder, surfaces as TypeInitializationException.
        SetupFolders(); // NGP-4079 - ensure folders are created
    }

    #region Public members

    /// <summary>
    /// Returns the path to the product's "release" number. The product release number is updated as the software is promoted between
    /// development environment up to customer site.
    /// </summary>
    public static string ReleaseNumber { get; }
    /// <summary>
    /// Every path built on ProgramDataFolder is computed when read, so changing it through
    /// EstablishProgramDataFolder or SetupFolders redirects them all.
    /// </summary>
    public static string ProgramDataFolder { get; private set; }
    public static string ProgramExecutableFolder { get; private set; }

    /// <summary>
    /// The location which contains the OI's study data
    /// </summary>
    public static string ProgramExecutableDataFolder
        => Path.Combine(ProgramExecutableFolder, _dataFolder);

    /// <summary>
    /// The location which contains the OI's study data as JSON data files
    /// </summary>
    public static string ProgramExecutableDataJsonFilesFolder
        => Path.Combine(ProgramExecutableFolder, _dataJsonFiles);

    // Necessary to keep because binaural beat subfolders are a combination of folders and our study database
    /// <summary>
    /// The public audio folder containing tones for binaural beat audio frequencies
    /// </summary>
    public static string TonesFolder
        => Path.Combine(ProgramExecutableDataFolder, "Tones");

    /// <summary>
    /// Obsolete	- location containing the VA app's English language assets (voice, audio, icons, overlays)
    ///				- This is the default language for the system and is installed with it.
    ///				- Study data uses this as its primary language and this location for secondary audio and vo
    /// </summary>
    public static string EnglishFolder
        => Path.Combine(ProgramExecutableDataFolder, "English");

    /// <summary>
    /// Obsolete - English language specific location containing localized audio and vo
    /// </summary>
    public static string DefaultVoiceFolder
        => Path.Combine(EnglishFolder, _voiceFolder);

    /// <summary>
    /// Once the VOice language folders are used in audio implementation, this name can be obsolete when 
    /// related code is removed.
    /// </summary>
    public static string VoiceSubfolderName
        => _voiceFolder;

    /// <summary>
    /// Location of where the primary data store, DALVERAViewAssist.db, is located.
    /// </summary>
    public static string DataPath
        => Path.Combine(ProgramDataFolder, _dataFolder);

    /// <summary>
    /// Location of doctors (provider) profile editable files
    /// </summary>
    public static string DoctorsPath
        => Path.Combine(ProgramDataFolder, _doctorsFolder);

    /// <summary>
    /// Location of system (vendor provided) profile editable files
    /// </summary>
    public static string SystemPath
        => Path.Combine(ProgramDataFolder, _systemFolder);

    #region Vo level specific study assets

    /// <summary>
    /// Path to VO images, which may no longer be used
    /// </summary>
    public static string VoImagesFolder
        => Path.Combine(DataPath, "Vo Images");

    /// <summary>
    /// Path to animations, which may no longer be used
    /// </summary>
    public static string AnimationsFolder
        => Path.Combine(DataPath, "Animations");

    /// <summary>
    /// Location of where installed locales by the user are located
    /// </summary>
    public static string InstalledLanguagesFolder
        => Path.Combine(ProgramDataFolder, "Locale");

    /// <summary>
    /// Location of potential locales on the removeable media drive
    /// </summary>
    public static string LanguagePackFolder
        => Path.Combine(_removeableMediaRootFolder, "Language Packs", ReleaseNumber);

    #endregion

    #region File based support paths

    /// <summary>
    /// Location of editable INI files
    /// </summary>
    public static string ConfigPath
        => Path.Combine(ProgramDataFolder, _configFolder);

    /// <summary>
    /// Location of serial port (e.g. wireless phone) security certificates
    /// </summary>
    public static string CertificatePath
        => Path.Combine(ProgramDataFolder, _certificateFolder);

    /// <summary>
    /// Location of auxiliary log files NOT WRITTEN TO EVENT LOGS.
    /// </summary>
    public static string LogPath
        => Path.Combine(ProgramDataFolder, _logFolder);

    /// <summary>
    /// Location of Windows' event log files.
    /// </summary>
    public static string EventLogPath
        => Path.Combine(ProgramDataFolder, _eventLogFolder);

    /// <summary>
    /// Location of where to archive log files from both Event and Auxiliary log files
    /// </summary>
    public static string LogArchivePath
        => Path.Combine(ProgramDataFolder, _logArchiveFolder);
    /// <summary>
    /// Archive location for event log files.
    /// </summary>
    public static string LogArchivePath_Event
        => Path.Combine(LogArchivePath, _eventLogFolder);

    /// <summary>
    /// Archive location for auxiliary log files.
    /// </summary>
    public static string LogArchivePath_Auxiliary
        => Path.Combine(LogArchivePath, _logFolder);

    /// <summary>
    /// Location of where to copy case logs
    /// </summary>
    public static string CaseLogsPath
        => Path.Combine(ProgramDataFolder, _caseLogsFolder);

    /// <summary>
    /// Folder for extracts saved from the dynamic views manager
    /// </summary>
    public static string DynamicViewsPath
        => Path.Combine(ProgramDataFolder, Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule?.FileName), "DynamicViews");

    /// <summary>
    /// Folder for extracts saved from the service views manager
    /// </summary>
    public static string ServiceViewsPath
        => Path.Combine(ProgramDataFolder, Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule?.FileName), "ServiceViews");

    /// <summary>
    /// Windows event logs store location
    /// </summary>
    public static string WindowsLogPath
        => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "winevt", "Logs");

    /// <summary>
    /// Diagnostic data location
    /// </summary>
    public static string DiagDataPath
        => Path.Combine(ProgramDataFolder, _eventLogFolder);

    /// <summary>
    /// Service maintenance folder
    /// </summary>
    public static string ServiceMaintPath
        => Path.Combine(ProgramDataFolder, "ServiceMaintenance");

    /// <summary>
    /// Applies the media drive's root but appends the "Export" folder after it for support files
    /// </summary>
    public static string UvcsExportBaseFolder
        => Path.Combine(_removeableMediaRootFolder, "Export");
    /// <summary>
    /// Relative path with no drive, like UvcsExportBaseFolder.
    /// </summary>
    public static string UvcsImportBaseFolder
        => _removeableMediaRootFolder;

    #endregion

    /// <summary>
    /// Returns the folder containing executable tools supporting OI product maintenance and repair
    /// </summary>
    public static string ToolsFolder
        => Path.Combine(ProgramDataFolder, _toolsFolder);

    #endregion

    /// <summary>
    /// Sets the program's data folder to the given path after expanding its macros.
    /// Once the program's data folder is expanded, you may also need to invoke SetupFolders() to create the
    /// expanded path.
    /// </summary>
    public static void EstablishProgramDataFolder(string programDataFolder, string releaseNumber = "") {
        // The folders are not created here, and SetupFolders will overwrite this value if it is
        // called afterwards.
        ProgramDataFolder = ProductPaths.ExpandPathMacros(programDataFolder, releaseNumber);
    }

    /// <summary>
    /// Replaces the {ExecutableFolder}, {ProgramFiles}, {ProgramData} and {ReleaseNumber} macros in the given path.
    /// </summary>
    public static string ExpandPathMacros(string filePath, string releaseNumber = "") {
        filePath = filePath.Replace("{ExecutableFolder}", Path.GetDirectoryName(Process.GetCurrentProcess().MainModule?.FileName)!);
        filePath = filePath.Replace("{ProgramFiles}", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
        // The environment variable takes precedence over the machine-wide CommonApplicationData
        // folder.
        filePath = filePath.Replace("{ProgramData}", Environment.GetEnvironmentVariable(_progDataEnvVariable) ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        filePath = filePath.Replace("{ReleaseNumber}", releaseNumber);
        // The templates use Windows separators; elsewhere a backslash would be part of a name.
        filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);

        return filePath;
    }

    private static void CreateFolders(string folder) {
        if (!Directory.Exists(folder)) {
            Directory.CreateDirectory(folder);
        }
    }

    /// <summary>
    /// Ensure all folders exist that are derived from hard-coded paths (e.g. no configuration files leading up to it)
    /// </summary>
    public static void SetupFolders() {
        // Default layout is C:\ProgramData\Ixsabex\DALVERA\REL_02.03. With the variable set to X it
        // is X\Ixsabex\DALVERA, shared across releases.
        var useReleaseNumber = Environment.GetEnvironmentVariable(_progDataEnvVariable) is null
            ? @"\{ReleaseNumber}"
            : string.Empty;
        // The doubled braces produce a literal {ProgramData} macro for ExpandPathMacros.
        var dataFolder = $@"{{ProgramData}}\{_dalveraRootFolder}{useReleaseNumber}";

        ProgramDataFolder = ProductPaths.ExpandPathMacros(dataFolder, ReleaseNumber);
        // CreateDirectory also creates missing parents, so this order only matters for
        // readability. The Exists check just skips work that is already done.
        CreateFolders(ProgramDataFolder);
        CreateFolders(DoctorsPath);
        CreateFolders(SystemPath);
        CreateFolders(ConfigPath);
        CreateFolders(DataPath);
        CreateFolders(LogPath);
        CreateFolders(DiagDataPath);
        CreateFolders(ToolsFolder);
        CreateFolders(EventLogPath);
        CreateFolders(LogArchivePath);
        CreateFolders(LogArchivePath_Event);
        CreateFolders(LogArchivePath_Auxiliary);
    }

    private static string GetReleaseNumber() {
        var entryAssem = Assembly.GetEntryAssembly();
        // Uses the entry assembly's file version, not this library's. It throws if there is no
        // entry assembly, for example in some test hosts.
        var fileVersion = FileVersionInfo.GetVersionInfo(entryAssem!.Location);

        // Major 2 and minor 3 give "REL_02.03". Build and revision numbers are ignored.
        return @$"REL_{fileVersion.ProductMajorPart:00}.{fileVersion.ProductMinorPart:00}"; // "REL_01.01", etc
    }
}
