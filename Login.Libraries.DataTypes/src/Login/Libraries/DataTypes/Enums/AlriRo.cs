using System;

namespace Login.Libraries.DataTypes.Enums
{
    public enum JALDANIXRunningMode
    {
        NotRunning = 0,
        Express = 1,
        Pro = 2,
        Benchmarking = 4,

        // The same modes under the spellings the callers use. The edition modes are set from the
        // licence (Data.SelectRunningMode); the restricted pages (official workloads only, no
        // mashup, no script editing) belong to the free edition. Stand_Alone, OfficeWorker and
        // Remote name no mode that this code sets; each has a value of its own, taken by no mode.
        VSILite = Express,
        PlanningModule = Express,
        ClientBased = Express,
        LMV = Express,
        VSIPro = Pro,
        ExpressPro = Pro,
        DEFAULT = Pro,
        ServerBased = Pro,
        Console = Pro,
        BenchMark = Benchmarking,
        Benchmark = Benchmarking,
        Stand_Alone = 8,
        OfficeWorker = 16,
        Remote = 32
    }

    /// <summary>
    /// The running-mode bits a workload setting is editable in (its SettingLevel), compared
    /// bitwise with the running mode: groups in both editions, developer settings (language,
    /// Office, debugging) also in benchmarking mode, administator settings only in Pro.
    /// </summary>
    public static class VSIIconsEnum
    {
        public const int groups = (int)(JALDANIXRunningMode.Express | JALDANIXRunningMode.Pro);
        public const int developer = (int)(JALDANIXRunningMode.Express | JALDANIXRunningMode.Pro | JALDANIXRunningMode.Benchmarking);
        public const int administator = (int)JALDANIXRunningMode.Pro;
    }

    /// <summary>
    /// The first three members take the values 0, 1 and 2, so Int and Bool come out as 1 and 2.
    /// Because Int plus Bool makes 3, these values cannot be combined as flags.
    /// </summary>
    public enum SettingType
    {
        String,
        Int,
        Bool,
        Select = 4,
        HiddenSelect = 8,
        Password = 16,

        // The same types under the spellings the callers use (workload settings, command-line
        // wizard definitions and their controls).
        Text = String,
        TypeString = String,
        FreeText = String,
        TextBox = String,
        Numeric = Int,
        Numbers = Int,
        Standard = Int,
        TypeNumeric = Int,
        NumericUpDown = Int,
        Boolean = Bool,
        Combo = Bool,
        TypeBool = Bool,
        CheckBox = Bool,
        Selection = Select,
        TypeSelect = Select,
        ComboBox = Select,
        Option = HiddenSelect,
        PasswordAndHide = HiddenSelect,
        HiddenSettings = HiddenSelect,
        None = HiddenSelect,
        TypePassword = Password,
        HiddenTextBox = Password,
    }

    /// <summary>
    /// GlobalOnly, PerWorkload and WorkloadOnly are 0, 1 and 2.
    /// </summary>
    public enum SettingLevel
    {
        GlobalOnly,
        PerWorkload,
        WorkloadOnly
    }

    public enum SettingVersion
    {
        Express,
        Pro,

        STANDARD = Express,
        LPT = Pro
    }

    public enum SettingLocation
    {
        Setting,
        GUI,
        Logon,

        // Global.ini [Settings], [GUI] and [Logon] under the spellings the callers use; engine and
        // launcher settings (Benchmark_Mode among them) are read from [Settings].
        SettingsFile = Setting,
        ENGINE = Setting,
        LAUNCHER = Setting,
        Launcher = Setting,
        Lazy = Setting,
        GUIFile = GUI,
        LogonFile = Logon
    }

    /// <summary>
    /// Starts at 1, so a default SettingValue of 0 matches no named member.
    /// </summary>
    public enum SettingValue
    {
        UseDefault = 1,
        CustomValue = 2,
        DontSave = 3,
        UseBenchmark = 4,

        // The same states under the spellings the callers use: the default written, the value
        // set by the user, the benchmarking default, and separators that are never written.
        File = UseDefault,
        Default = UseDefault,
        Active = CustomValue,
        Custom = CustomValue,
        NotDefault = CustomValue,
        NotLocked = CustomValue,
        Benchmarking = UseBenchmark,
        Seperator = DontSave
    }

    public enum JALDANIXLaunchType
    {
        Sequential = 1,
        Parallel = 2
    }

    public enum JALDANIXWorkload
    {
        JALDANIX = 1,
        Light = 2,
        Medium = 4,
        MediumNoFlash = 8,
        Heavy = 16,
        Multimedia = 32,
        Core = 64,
        CoreTimers = 128,
        Mashup = 256
    }

    public enum ExtensionType
    {
        Single = 1,
        Multi = 2
    }

    public enum ItemType
    {
        JALDANIXProject = 0,
        JALDANIXTestProfile = 1,
        JALDANIXWorkloadProfile = 2
    }

    public enum LaunchMode
    {
        Sequential = 1,
        Parallel = 2
    }

    public enum LauncherStatus
    {
        Prep = 1,
        OK = 2,
        Fail = 4,
        Error = 8,

        // The launcher's status file under _LauncherStatus: none found, in Prep, in OK, in Fail;
        // agentfail is the agent's own error.
        Unknown = 0,
        Waiting = Prep,
        waiting = Prep,
        Ready = OK,
        ready = OK,
        NotAvailable = Fail,
        fail = Fail,
        agentfail = Error
    }

    public enum LauncherPrepStatus
    {
        Waiting = 0,
        OK = 1,
        Error = 2,

        waiting = Waiting,
        ready = OK,
        error = Error
    }

    public enum VSIConnectionType
    {
        RDP = 1,
        XenApp = 2,
        ICA = 4,
        VMware = 8,
        Custom = 16,
        CustomCSV = 32,

        // A custom command line with its own syntax.
        NameWithSyntax = Custom
    }

    public enum JALDANIXConnect
    {
        User = 1,
        Machine = 2
    }
}
