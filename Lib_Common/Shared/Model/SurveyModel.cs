/*
 * Fixed survey ids; the editor compares DeliveryMethodId values against DeliveryMethodType.
 */
namespace Lib_Common.Shared.Model;

public enum DeliveryMethodType
{
    Email = 1,
    MessageReceipt = 2,
    SMS = 3
}

public enum SurveyTypeEnum
{
    Item = 2
}
