using App_ConsoleDx.Models.Marketing;
using Lib_Common.Shared.Model.Localization;
using System.ComponentModel.DataAnnotations;

namespace App_ConsoleDx.Features.Marketing.Donations;

/// <summary>
/// The validation rules of a donation's edit model.
/// </summary>
public class Donations
{
    /// <summary>
    /// At least one language must carry a text.
    /// </summary>
    public class LocalizedNamesValidationAttribute : ValidationAttribute
    {
        public string DisplayName { get; set; }

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext) =>
            (value as List<LocalizedText>)?.Any(x => !string.IsNullOrWhiteSpace(x.Text)) == true
                ? ValidationResult.Success
                : new ValidationResult($"{DisplayName} must be entered.", new[] { validationContext.MemberName! });
    }

    public class ThresholdInputValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext) =>
            value is decimal threshold && threshold < 0
                ? new ValidationResult("The threshold can not be negative.", new[] { validationContext.MemberName! })
                : ValidationResult.Success;
    }

    /// <summary>
    /// An amount that is switched on must be above zero.
    /// </summary>
    public abstract class DonationAmountValidationAttribute : ValidationAttribute
    {
        protected abstract bool IsActive(Donation donation);

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext) =>
            IsActive((Donation)validationContext.ObjectInstance) && !(value is decimal amount && amount > 0)
                ? new ValidationResult("The amount must be above zero.", new[] { validationContext.MemberName! })
                : ValidationResult.Success;
    }

    public class Donation1ValidationAttribute : DonationAmountValidationAttribute
    {
        protected override bool IsActive(Donation donation) => donation.IsAmt1Act;
    }

    public class Donation2ValidationAttribute : DonationAmountValidationAttribute
    {
        protected override bool IsActive(Donation donation) => donation.IsAmt2Act;
    }

    public class Donation3ValidationAttribute : DonationAmountValidationAttribute
    {
        protected override bool IsActive(Donation donation) => donation.IsAmt3Act;
    }
}
