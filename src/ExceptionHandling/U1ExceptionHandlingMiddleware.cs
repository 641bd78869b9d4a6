/*
 * Middleware that wraps the rest of the pipeline and turns any exception thrown there into a
 * problem-details JSON response. The ToProblemDetails extension supplies the status and body.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace EVSANO.Web.ExceptionHandling
{
    public class U1ExceptionHandlingMiddleware
    {
        private readonly RequestDelegate _next;

        public U1ExceptionHandlingMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            try
            {
                await _next(context);
            }
            catch (Exception exception)
            {
                var problem = exception.ToProblemDetails(context);
                // The status is set before the body is written, because writing starts the
                // response and freezes its headers.
                context.Response.StatusCode = problem.Status.Value;
                // Serializing with the runtime type keeps extra properties of derived problem
                // types, such as an errors map, which the declared type would omit.
                await context.Response.WriteAsJsonAsync(problem, problem.GetType(), options: null, contentType: "application/problem+json");
            }
        }
    }
}
