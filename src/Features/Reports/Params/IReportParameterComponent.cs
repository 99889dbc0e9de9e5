using System.Threading.Tasks;

namespace App_ConsoleDx.Features.Reports.Params
{
    /// <summary>
    /// Abstract interface to define how a report parameter works, and its contract to do a full validation on the parameter target value
    /// </summary>
    public interface IReportParameterComponent
    {
        /// <summary>
        /// Notifies a parameter that other parameter has changed value (ie. database -> store), and it needs to update itself according to this new value. Changed values are sent asynchronously.
        /// </summary>
        /// <param name="param"><see cref="ReportParamEnum"/>The parameter that was changed, and needs to broadcast this change to all other parameters subscribed to seldf</param>
        /// <param name="value">An array or a scalar value (as assigned to a control). It is <see cref="object"/> and up to the recepient parameter to convert to the right target type.</param>
        /// <returns>Nothing</returns>
        Task ReportParameterChangedAsync(ReportParamEnum param, object value);

        /// <summary>
        /// Tests to see if the value of a given parameter is set (not nulled-out)
        /// </summary>
        bool IsParameterSet();
        
        /// <summary>
        /// Gets a value of a parameter as a nomalized string
        /// </summary>
        string GetParameterValue();
        
        /// <summary>
        /// Gets the target parameter's name as expected by the report binding
        /// </summary>
        /// <returns>string</returns>
        string GetParameterName();
    }
}
