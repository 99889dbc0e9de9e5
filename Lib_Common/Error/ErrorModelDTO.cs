/*
 * Carries an error message and its numeric code for callers.
 */
namespace Lib_Common.Error;

public class ErrorModelDTO
{
    public string Message { get; set; }
    public int ErrorCode { get; set; }
}
