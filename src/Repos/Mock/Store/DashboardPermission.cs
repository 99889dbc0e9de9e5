/*
 * Holds a permission code as a string constant.
 */
namespace App_ConsoleDx.Repos.Mock.Store
{
    public class DashboardPermission
    {
        /// <summary>
        /// Const, so its value is compiled into callers.
        /// </summary>
        public const string Edit_Dashboard = "298";
    }
}
