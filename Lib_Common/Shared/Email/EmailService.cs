/*
 * Declares the EmailService enum for the shared email namespace, with no named values.
 */
namespace Lib_Common.Shared.Email;

public enum EmailService
{
}
