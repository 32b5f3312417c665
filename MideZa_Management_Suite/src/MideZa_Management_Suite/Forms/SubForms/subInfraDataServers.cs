namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// The data-server page under the name of the menu item smiVSIInfraDataServers; it is the
    /// data-server list page.
    /// </summary>
    public class subInfraDataServers : subInfraDataServersList
    {
    }
}
