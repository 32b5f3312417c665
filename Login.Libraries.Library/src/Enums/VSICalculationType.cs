namespace Login.Libraries.Library.Enums
{
    /// <summary>
    /// How VSImax is calculated. The explicit numbers keep stored values stable.
    /// </summary>
    public enum VSICalculationType
    {           
		VSIMax4			= 1,
		Dynamic			= 2,
		Classic			= 3,
        VSIMaxTime      = 4,
        // Averaging several tests (CombineData); JALDANIXMax4 is VSIMax4 as Login.Libraries.Library spells it.
        Average         = 5,
        JALDANIXMax4    = VSIMax4
    }
}
