/*
 * Lists two arithmetic operations, multiply and divide, as numbered options.
 */
namespace Login.Libraries.Library.Enums
{
    public enum VSIDataCalculation
    {
        Multiply	= 1,
		Divide		= 2
    }
}
