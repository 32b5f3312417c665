namespace Login.Libraries.Library.Enums
{
    /// <summary>
    /// Selects a multiplier set. Only v4, v41 and VSTR have their own lists; the others get v4.
    /// </summary>
    public enum VSIMultipliersType
    {
        Current		= 1,
		Legacy		= 2,
		v3			= 3,
		v4			= 4,
		v41			= 5,
		VSTR		= 6
    }
}
