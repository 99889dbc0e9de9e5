using System.Threading.Tasks;

namespace App_ConsoleDx.Features.Reports.Params
{
    /// <summary>
    /// Generic interface to allow common actions for different parameter page implementations
    /// </summary>
    public interface IParamsContainer
    {
        /// <summary>
        /// Adds an existing Parameter Component to the set
        /// </summary>
        /// <param name="component"><see cref="IReportParameterComponent">IReportParameterComponent</see></param>
        void AddParamComponent(IReportParameterComponent component);

        /// <summary>
        /// Notifies to all parameters a changed on one of their values, and they need to update their controls accordingly
        /// </summary>
        /// <param name="param">A<see cref="ReportParamEnum"> ReportParamEnum</see> type</param>
        /// <param name="value">Any type that conforms to the given parameter (ie. array of types), that contains the value that needs to be communicated to other parameters</param>
        Task NotifyParamValueChangedAsync(ReportParamEnum param, object value);

        /// <summary>
        /// Notifies that it needs to update the state of its components
        /// </summary>
        void DoStateHasChanged();
    }
}
