namespace NorreVan
{
    /// <summary>
    /// Interface voor de controle paning op een TabPage
    /// vereisten:
    /// - de naam van een chart
    /// - instelling daarvan
    /// </summary>
    interface iChartClass
    {
        /// <summary>
        /// The name shown in the chart selectors on a tab.
        /// </summary>
        string chartDisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// Called by TabPageControl once for each chart on the tab.
        /// </summary>
        void addCBCustom(string name, int index, TabPageControl parents);
    }
}
