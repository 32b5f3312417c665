/*
 * Pairs a wizard page's ID string with its name, both starting empty.
 */
namespace Login.Libraries.DataTypes
{
    public class CLWizardPage
    {
        public string ID = "";
        public string name = "";
    }
}
