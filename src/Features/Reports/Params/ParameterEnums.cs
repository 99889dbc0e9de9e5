namespace App_ConsoleDx.Features.Reports.Params
{
    /// <summary>
    /// Enumeration for all avaialble report parameter to be used by a report
    /// </summary>
    public enum ReportParamEnum
    {
        /// <summary>
        /// Store selection
        /// </summary>
        Stores = 0,
        /// <summary>
        /// Start and end date selection
        /// </summary>
        DateRange = 1,
        /// <summary>
        /// Menu selecton
        /// </summary>
        Menu = 2,
        /// <summary>
        /// Menu Item seletion (multi-select)
        /// </summary>
        MenuItem = 3,
    }

    /// <summary>
    /// Enumeration for HTML Controls used to define input parameters
    /// </summary>
    public enum UIControlEnum
    {
        /// <summary>
        /// Custom control, specialized
        /// </summary>
        Custom = 0,
        /// <summary>
        /// List of values, for combo lists, and multiselect boxes
        /// </summary>
        List = 1
    }
}
