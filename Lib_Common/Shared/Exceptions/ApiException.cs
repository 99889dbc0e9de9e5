/*
 * Carries an HTTP status code and optional format parameters alongside an exception message; the
 * response constructor keeps only the status code and an empty message.
 */
using System.Net;

namespace Lib_Common.Shared.Exceptions;

public class ApiException : Exception
{
    public ApiException(HttpStatusCode statusCode, string message = "", params object[] prms) : base(message)
    {
        StatusCode = statusCode;
        Params = prms;
    }

    public ApiException(HttpResponseMessage response) : this(response.StatusCode)
    {
    }

    public HttpStatusCode StatusCode { get; }
    public object[] Params { get; }
}
