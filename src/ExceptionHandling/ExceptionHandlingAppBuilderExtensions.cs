/*
 * Provides a guarded extension method that adds U1ExceptionHandlingMiddleware to the request
 * pipeline and returns the builder so that registration calls can be chained.
 */
using System;
using Microsoft.AspNetCore.Builder;

namespace EVSANO.Web.ExceptionHandling
{
    public static class ExceptionHandlingAppBuilderExtensions
    {
        public static IApplicationBuilder UseU1ExceptionHandling(this IApplicationBuilder app)
        {
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }

            return app.UseMiddleware<U1ExceptionHandlingMiddleware>();
        }
    }
}
