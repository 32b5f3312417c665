/*
 * Holds one fixed version pattern string, returned unchanged by getVersion.
 */
using System;

namespace Login.Libraries.Versioning
{
    public static class StaticVersion
    {
        public const String version = "4.0.6.*";

        public static String getVersion()
        {
            return version;
        }
    }
}
