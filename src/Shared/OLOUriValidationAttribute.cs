/*
 * Validates a string property as a store URL and reports failure with a localized message taken
 * from the edited model's host component.
 */
using System.ComponentModel.DataAnnotations;
using Lib_Common.Shared;

namespace App_ConsoleDx.Shared;

[AttributeUsage(AttributeTargets.Property)]
public class OLOUriValidationAttribute : ValidationAttribute
{
    /// <summary>
    /// A null value fails, and the object being validated must implement IEditModel or the cast
    /// throws.
    /// </summary>
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        var valueStr = (string)value;
        var dlg = (IEditModel)validationContext.ObjectInstance;

        if (valueStr != null && HttpUtil.IsValidStoreUrl(valueStr))
            return ValidationResult.Success!;

        return new ValidationResult(string.Format(dlg.GetHostComponent().ResourceLocalizer["ValidatorMsg_InvalidUrl"]), new[] { validationContext.MemberName! });
    }
}
