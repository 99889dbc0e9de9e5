/*
 * A single coupon code with validity dates, quantity, cost and per-store lists, together with the
 * attribute that limits quantity and cost when the code's status is Add.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;
using Lib_Common.Shared.DataPush;

public class CouponCode
{
    public int CouponCodeId { get; set; }
    public string CouponCodePrefix { get; set; } = string.Empty;
    public string CouponCodeStr { get; set; } = string.Empty;
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    [ValidateNumbers(isQuantity: true)]
    public int? Quantity { get; set; }

    [ValidateNumbers(isQuantity: false)]
    public decimal? Cost { get; set; }

    public List<string> ActiveStores { get; set; } = new();
    /// <summary>
    /// Derived from the list on each read, so it always matches the list's current length; the same
    /// holds for NoOfExpiredStores.
    /// </summary>
    public int NoOfActiveStores => ActiveStores.Count;
    public List<string> ExpiredStores { get; set; } = new();
    public int NoOfExpiredStores => ExpiredStores.Count;


    /// <summary>
    /// Read by ValidateNumbersAttribute, which checks Quantity and Cost only while this is Add.
    /// </summary>
    public BoolAttribAction CodeStatus { get; set; }
}

// Custom validation attribute for Quantity and Cost
public class ValidateNumbersAttribute : ValidationAttribute
{
    /// <summary>
    /// Chooses how the value is unboxed and which message is returned; it must be true on int?
    /// properties and false on decimal? ones.
    /// </summary>
    private readonly bool _isQuantity;

    public ValidateNumbersAttribute(bool isQuantity)
    {
        _isQuantity = isQuantity;
    }

    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        // The attribute must sit on a CouponCode property; any other owner throws
        // InvalidCastException here.
        var couponCode = (CouponCode)validationContext.ObjectInstance;
        // CodeStatus == Active && value >= 0 && value < 1,000,000,000
        if (couponCode.CodeStatus == BoolAttribAction.Add)
        {
            // Quantity unboxes as int? and is widened to decimal?; Cost unboxes directly. A wrong
            // isQuantity flag throws InvalidCastException.
            decimal? numberValue = _isQuantity ? (int?)value : (decimal?)value;
            if (numberValue == null)
            {
                return ValidationResult.Success;
            }
            // Accepts 0 up to 999,999,999: -1 fails and 1,000,000,000 fails. The error is tied to
            // the member name so it shows on that field.
            if ((numberValue < 0) || (numberValue >= 1000000000))
            {
                return new ValidationResult(GetErrorMessage(), new[] { validationContext.MemberName});
            }
        }

        return ValidationResult.Success;
    }

    /// <summary>
    /// Returns the quantity or cost message depending on the flag set in the constructor.
    /// </summary>
    public string GetErrorMessage()
    {
        if (_isQuantity)
        {
            return "The Quantity should be less than 1 billion and greater than 0 when code is Active.";
        }
        return "The Cost should be less than 1 billion, greater than 0, and have up to two decimal places when code is Active.";
    }
}
