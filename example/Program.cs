/*
 * Starts the example web app. Controllers get a global filter tied to model-state validation, and
 * the U1 exception handling is added before controllers are mapped, so exceptions thrown in
 * endpoints pass through it.
 */
using EVSANO.Web.ExceptionHandling;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace EVSANO.Web.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddControllers(o => o.Filters.Add<ModelStateValidationThrowExceptionFilter>());

            var app = builder.Build();
            app.UseU1ExceptionHandling();
            app.MapControllers();
            app.Run();
        }
    }
}
