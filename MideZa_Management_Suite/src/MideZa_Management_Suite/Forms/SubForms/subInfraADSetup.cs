using Login.ControlLibrary.Controls;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// The AD setup page. Its callers only open it (menu 201, the home page's AD setup button) and
    /// nothing says what it holds, so it is an empty page; frmMain saves nothing for it.
    /// </summary>
    public class subInfraADSetup : AbstractSubForm
    {
        public subInfraADSetup()
        {
            this.BackColor = System.Drawing.Color.White;
            this.Name = "subInfraADSetup";
            this.Text = "subInfraADSetup";
        }
    }
}
