using System;

namespace Login.Libraries.DataTypes.Enums
{
    public enum JALDANIXRunningMode
    {
        NotRunning = 0,
        Express = 1,
        Pro = 2,
        Benchmarking = 4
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
        Pro
    }

    public enum SettingLocation
    {
        Setting,
        GUI,
        Logon
    }

    /// <summary>
    /// Starts at 1, so a default SettingValue of 0 matches no named member.
    /// </summary>
    public enum SettingValue
    {
        UseDefault = 1,
        CustomValue = 2,
        DontSave = 3,
        UseBenchmark = 4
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
        Error = 8
    }

    public enum LauncherPrepStatus
    {
        Waiting = 0,
        OK = 1,
        Error = 2
    }

    public enum JALDANIXConnectionType
    {
        RDP = 1,
        XenApp = 2,
        ICA = 4,
        VMware = 8,
        Custom = 16,
        CustomCSV = 32
    }

    public enum JALDANIXConnect
    {
        User = 1,
        Machine = 2
    }
}
