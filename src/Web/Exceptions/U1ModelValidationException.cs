/*
 * Captures model-state errors as a map from field key to messages, so they can be reported once
 * the exception is thrown.
 */
using System.Collections.Generic;
using EVSANO.Core.Exceptions;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace EVSANO.Web.Exceptions
{
    public class U1ModelValidationException : U1ValidationException
    {
        public Dictionary<string, string[]> Errors { get; } =
            new Dictionary<string, string[]>();

        /// <summary>
        /// The error map is built once here from the model state passed in and is read-only
        /// afterwards.
        /// </summary>
        public U1ModelValidationException(ModelStateDictionary modelStateDict) :
            base("Ошибки проверки входных данных.")
        {
            foreach (var k in modelStateDict.Keys)
            {
                var entry = modelStateDict[k];
                // Fields without errors are skipped, so the map holds only failing fields and
                // never has empty arrays.
                if (entry.Errors.Count == 0)
                    continue;

                var errorMessages = new List<string>();
                foreach (var e in entry.Errors)
                { 
                    errorMessages.Add(e.ErrorMessage);
                }

                Errors.Add(k, errorMessages.ToArray());
            }
        }
    }
}
