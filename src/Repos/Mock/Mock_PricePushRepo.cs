/*
 * Declares an empty class with no members and no interface.
 */
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_PricePushRepo
    {
    }
}
