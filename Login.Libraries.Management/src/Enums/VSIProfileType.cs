/*
 * Enumerates three profile kinds with explicit values numbered from zero.
 */
namespace Login.Libraries.Management.Enums
{
    public enum VSIProfileType
    {
        Project = 0,
        TestSettings = 1,
        WorkloadSettings = 2,
    }
}
