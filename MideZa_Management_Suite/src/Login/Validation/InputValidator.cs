/*
 * Gives input validators the shared DataManager instance holding the active data set.
 */
using Login.Libraries.VSIRoamingData;

namespace Login.Validation
{
    public abstract class InputValidator : AbstractValidator
    {
        protected DataManager dataManager = DataManager.Instance;
    }
}
