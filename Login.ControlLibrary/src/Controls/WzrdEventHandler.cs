/*
 * Declares two callback signatures; the second adds current and new step numbers.
 */
namespace Login.ControlLibrary.Controls
{
    public delegate void WzrdEventHandler(object sender);

    public delegate void WzrdEventHandlerID(object sender, int CurrentStep, int NewStep);

}
