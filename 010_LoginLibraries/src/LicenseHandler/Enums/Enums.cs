namespace Login.Libraries.LicenseHandler.Enums
{
    public enum LicenseValid
    {
        Valid = 1,
        Expired = 2,
        InvalidData = 4,
        LicenseDoesntExist = 8,
        NoLicenseSelected = 16,
        UpdateExpired = 32
    }

    public enum JALDANIXVersion
    {
        Express = 1,
        Pro = 2
    }
}
