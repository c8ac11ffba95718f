namespace DALVERA.Common.AppConfig
{
    //Default configuration values
    class ConfigDefaults
    {
        //Maximum amount of time in milliseconds the UI thread is allowed to block before considered unresponsive.
        public const int UiThreadMaxResponseTimeMs = 1000;

        //Heartbeat interval
        public const int HeartbeatIntervalMs = 1000;

        //Maximum amount of time for a heartbeat response
        public const int HeartbeatMaxResponseTimeMs = 500;

        //If set to true, the Surgical App runs and behaves as if it's connected to a Monitor App, even if it has no connection to one
        public const bool RunWithoutMonitorApp = false;

        //If set to true, version checking is skipped
        public const bool SkipVersionChecks = false;

        //If set to true, CRC validation is skipped
        public const bool SkipCrcChecking = false;

        //If set to true, language pack version validation is skipped
        public const bool SkipLanguagePackVersionValidation = false;

        //If set to true, the splash screen will be displayed
        public const bool DisplaySplashScreen = true;

        //If set to true, the software will not restart the launched processes when it detects they (might be) running in visual studio
        public const bool OverrideRunningFromDebugger = false;

        //If set to 'true', application will start in 'Doctor View' mode
        public const bool IsDoctorView = false;

        //If set to 'true', keyboards can be attached and will function.  Default should be set to 'false' and set to true for service testing, etc.
        public const bool IsKeyboardEnabled = false;

        // if set to 'true', bypasses turning on the write filter on startup... This is helpful for testing but should not be used in prod.
        public const bool BypassWriteFilter = false;

        //If set to 'true', press button disclaimer is enabled
        public const bool IsDisclaimerEnabled = false;

        //If 'false', most monitoring features will be enabled (it will try to restart processes if they die, etc.)
        public const bool IsStartupSequenceEnabled = true;

        //If set to 'true', Monitor App will start without any module (other than itself of course)
        public const bool MonitorAppDeveloperMode = false;

        //If set to 'true', Monitor App will have a visual user interface
        public const bool ShowMonitorAppUi = false;

        //Specifies the time (in ms) allowed for the process to shut down gracefully, after this time it will be ungracefully killed.
        public const int MaxProcessShutdownTimeMs = 3000;

        //Number if times a process can be restarted before taking 'failure' action determined on per process basis
        public const int MaxProcessRestartAttempts = 3;

        //Specifies the amount of time the above MaxProcessRestartAttempts allowance applies to
        public const int RestartAttempTimeLimitSec = 5 * 60;          // 5 minutes

        //Max time a process will be allowed to take to connect to another process when being started
        public const int MaxTimeConnectToServerMs = 5000;             // 5 seconds

        //Max time the process will wait for a client to connect when being started
        public const int MaxTimeWaitForClientConnectionMs = 5000;     // 5 seconds
    }
}
