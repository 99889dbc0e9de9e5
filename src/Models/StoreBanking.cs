/*
 * Banking details for one store key. Every field is required and pattern-checked: account and
 * routing numbers must be 1 to 20 digits, and the bank name 1 to 50 characters on a single line,
 * since '.' does not match a newline.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;

public class StoreBanking
{
    public string StoreKey { get; set; }

    [Required(ErrorMessage = "Account Number Required")]
    [RegularExpression("^\\d{1,20}$", ErrorMessage = "Please enter a valid Account Number (0-9, length limit 20)")]
    public string AccountNumber { get; set; }

    [Required(ErrorMessage = "Routing Number Required")]
    [RegularExpression("^\\d{1,20}$", ErrorMessage = "Please enter a valid Routing Number (0-9, length limit 20)")]
    public string RoutingNumber { get; set; }

    [Required(ErrorMessage = "Bank Name Required")]
    [RegularExpression("^.{1,50}$", ErrorMessage = "Please enter a valid Bank Name")]
    public string BankName { get; set; }
}
