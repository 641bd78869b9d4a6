/*
 * Stops an MVC action before it runs when model binding or validation has failed. The failure is
 * raised as a U1ModelValidationException, which carries the field errors, instead of letting the
 * action execute.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using EVSANO.Web.Exceptions;

namespace EVSANO.Web.ExceptionHandling
{
    public class ModelStateValidationThrowExceptionFilter : IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext context)
        {
            
        }

        /// <summary>
        /// The check runs before the action, so the action body only ever sees valid model state.
        /// </summary>
        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!filterContext.ModelState.IsValid)
            {
                throw new U1ModelValidationException(filterContext.ModelState);
            }
        }
    }
}
