using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Lib_Common.Shared.Extensions;

public static class EnumExtension
{
    public static string GetDescription(this Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }

    public static string DisplayName(this Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.GetDescription();
    }
}
