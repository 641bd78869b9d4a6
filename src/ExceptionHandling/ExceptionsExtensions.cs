/*
 * Converts caught exceptions into ProblemDetails bodies for HTTP error responses. The general
 * Exception overload dispatches on the runtime type to a more specific overload. Each overload
 * sets the status, uses the request path as Instance, and supplies a title and detail. Model
 * validation errors also carry a per-field Errors map.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using EVSANO.Core.Exceptions;
using EVSANO.Web.Exceptions;

namespace EVSANO.Web.ExceptionHandling
{
    public static class ExceptionsExtensions
    {
        public static ProblemDetails ToProblemDetails(this Exception exception, HttpContext context)
        {
            // Arms are tested top to bottom and the first match wins. Model validation is checked
            // first so that it keeps its field errors even if it also matches a later arm.
            // Unrecognised exceptions become a 500 that exposes exception.Message.
            return exception switch
            {
                U1ModelValidationException modelValidationException => modelValidationException.ToProblemDetails(context),
                U1Exception u1Exception => u1Exception.ToProblemDetails(context),
                UnauthorizedAccessException unauthorizedAccessException => unauthorizedAccessException.ToProblemDetails(context),
                _ => new ProblemDetails
                {
                    Status = StatusCodes.Status500InternalServerError,
                    Instance = context.Request.Path,
                    Detail = exception.Message,
                    Title = "Ошибка"
                }
            };
        }

        public static ProblemDetails ToProblemDetails(this U1Exception exception, HttpContext context)
        {
            // The status, detail and title all come from the exception itself, so each U1Exception
            // subtype controls its own response.
            return new ProblemDetails
            {
                Status = exception.GetHttpStatusCode(),
                Instance = context.Request.Path,
                Detail = exception.Detail,
                Title = exception.Title
            };
        }

        public static ValidationProblemDetails ToProblemDetails(this U1ModelValidationException exception, HttpContext context)
        {
            // The trailing space separates the message from the error texts appended below.
            var vp = new ValidationProblemDetails
            {
                Status = exception.GetHttpStatusCode(),
                Instance = context.Request.Path,
                Detail = exception.Message + " ",
                Title = "Ошибка"
            };

            // Error texts for each field are joined with ";", but there is no separator between
            // fields. With fields A=["x","y"] and B=["z"], Detail becomes "message x;yz".
            foreach (var k in exception.Errors.Keys)
            {
                // Keys come from a dictionary and are therefore unique, so Add cannot hit a
                // duplicate.
                vp.Errors.Add(k, exception.Errors[k]);
                vp.Detail += string.Join(";", exception.Errors[k]);
            }

            return vp;
        }

        public static ProblemDetails ToProblemDetails(this UnauthorizedAccessException exception, HttpContext context)
        {
            // UnauthorizedAccessException always maps to 401, whatever its message.
            return new ProblemDetails
            {
                Status = StatusCodes.Status401Unauthorized,
                Instance = context.Request.Path,
                Detail = exception.Message,
                Title = "Ошибка авторизации"
            };
        }
    }
}
