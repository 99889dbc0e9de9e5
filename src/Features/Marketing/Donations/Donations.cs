/*
 * Nests validation attributes for donation fields. LocalizedNamesValidationAttribute requires at
 * least one non-blank text in a LocalizedText list and reports the error against the validated
 * member; the others accept any value that is not a negative decimal.
 */
using System.ComponentModel.DataAnnotations;
using Lib_Common.Shared.Model.Localization;

namespace App_ConsoleDx.Features.Marketing.Donations;

/// <summary>
/// Holds the validation attributes of Models/Marketing/Donation.cs. The donations page itself is not in the repo.
/// </summary>
public class Donations
{
    public class LocalizedNamesValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Null, a non-list value or an empty list fails, as does [{en-US, "  "}]; one non-blank
        /// entry among blanks passes.
        /// </summary>
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext) =>
            (value as IEnumerable<LocalizedText>)?.Any(x => !string.IsNullOrWhiteSpace(x.Text)) == true ? ValidationResult.Success
                : new ValidationResult($"The {DisplayName} must be entered.", new[] { validationContext.MemberName! });

        /// <summary>
        /// Fills the "{DisplayName} must be entered" message, so each use should set it.
        /// </summary>
        public string DisplayName { get; set; }
    }

    public class ThresholdInputValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// A non-decimal value, including null, passes; only a decimal below zero fails, so 0 is
        /// valid.
        /// </summary>
        public override bool IsValid(object? value) => value is not decimal d || d >= 0;
    }

    public class Donation1ValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object? value) => value is not decimal d || d >= 0;
    }

    public class Donation2ValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object? value) => value is not decimal d || d >= 0;
    }

    public class Donation3ValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object? value) => value is not decimal d || d >= 0;
    }

    /// <summary>
    /// A donor's participation as the mock store reads it.
    /// </summary>
    public class EditParticpate
    {
    }
}
