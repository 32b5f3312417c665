/*
 * Names the outcomes of a licence check and the two product editions, with extra names that all
 * resolve to the same few values.
 */
namespace Login.Libraries.LicenseHandler.Enums
{
    /// <summary>
    /// Each distinct outcome has its own power of two. Several names share each value, so
    /// ToString() on a LicenseValid may return any of them; compare values, not names.
    /// </summary>
    public enum LicenseValid
    {
        Valid = 1,
        Expired = 2,
        InvalidData = 4,
        LicenseDoesntExist = 8,
        NoLicenseSelected = 16,
        UpdateExpired = 32,

        // The same outcomes under the spellings the callers use.
        VALID = Valid,
        EXPIRED = Expired,
        INVALID = InvalidData,
        ContainsInvalidData = InvalidData,
        LICENSEFILENOTFOUND = LicenseDoesntExist,
        FileNotFound = LicenseDoesntExist,
        NOTFOUND = LicenseDoesntExist,
        NOLICENSEFILESELECTED = NoLicenseSelected,
        NoFileSelected = NoLicenseSelected,
        NoLicenseFileSet = NoLicenseSelected,
        NOTALLOWEDTOUPGRADE = UpdateExpired,
        UpgradeNotAllowed = UpdateExpired,
        UpgradeVersionNotValid = UpdateExpired,
        NONE_V3_VERSION_FALSE = UpdateExpired
    }

    /// <summary>
    /// ValidateLicense signs Version.ToString(), so the names "Express" and "Pro" are part of every
    /// licence signature, and renaming either one makes existing licence files fail with
    /// InvalidData.
    /// </summary>
    public enum JALDANIXVersion
    {
        Express = 1,
        Pro = 2
    }

    /// <summary>
    /// The edition under the spellings the callers use. These are constants rather than enum
    /// members, so that JALDANIXVersion.ToString(), which the licence check signs, keeps its names.
    /// </summary>
    public static class VSIVersion
    {
        public const JALDANIXVersion Express = JALDANIXVersion.Express;
        public const JALDANIXVersion EXPRESS = JALDANIXVersion.Express;
        public const JALDANIXVersion Basic = JALDANIXVersion.Express;
        public const JALDANIXVersion Lite = JALDANIXVersion.Express;
        public const JALDANIXVersion Pro = JALDANIXVersion.Pro;
        public const JALDANIXVersion Professional = JALDANIXVersion.Pro;
        public const JALDANIXVersion PROFESSIONAL = JALDANIXVersion.Pro;
        public const JALDANIXVersion Enterprise = JALDANIXVersion.Pro;
        public const JALDANIXVersion VSIEnterprise = JALDANIXVersion.Pro;
        public const JALDANIXVersion JALDANIXEnterPrise = JALDANIXVersion.Pro;
        public const JALDANIXVersion Complete = JALDANIXVersion.Pro;
        public const JALDANIXVersion Sentinel = JALDANIXVersion.Pro;
        public const JALDANIXVersion Version2 = JALDANIXVersion.Pro;
        public const JALDANIXVersion VSI4 = JALDANIXVersion.Pro;
    }
}
