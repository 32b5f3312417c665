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
		VSTR		= 6,

        // The same sets under the spellings the callers use (by log version: 6 Str, 5 EPL41,
        // 4 EPL, 3 FIVE, 2 V3, other DEFAULT; and the preference pages' section names).
        Str             = VSTR,
        EPL41           = v41,
        EPL             = v4,
        FIVE            = v3,
        V3              = Current,
        DEFAULT         = Legacy,
        Multipliers4    = v4,
        Multipliers41   = v41,
        MultipliersSTR  = VSTR
    }
}
