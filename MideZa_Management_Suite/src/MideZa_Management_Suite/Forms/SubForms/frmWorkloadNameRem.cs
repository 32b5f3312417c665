namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// The rename dialog of a custom workload: the workload-name dialog, which the caller fills
    /// with the current name and reads back from textBox1 after OK.
    /// </summary>
    public class frmWorkloadNameRem : WorkloadName
    {
    }
}
