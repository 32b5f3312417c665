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
        VSIMaxTime      = 4
    }
}
