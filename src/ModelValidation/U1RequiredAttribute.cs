/*
 * Adds a required-field rule with a fixed message, delegating the actual check to the framework's
 * RequiredAttribute.
 */
using System.ComponentModel.DataAnnotations;

namespace EVSANO.Web.ModelValidation
{
    public class U1RequiredAttribute : ValidationAttribute
    {
        private RequiredAttribute _defaultAttribute;

        public U1RequiredAttribute() : this(false)
        {
        }

        public U1RequiredAttribute(bool allowEmptyStrings)
        {
            ErrorMessage = "Поле обязательно для заполнения";
            // This inner attribute does the null and empty checks. Empty strings fail unless
            // allowEmptyStrings is true.
            _defaultAttribute = new RequiredAttribute { AllowEmptyStrings = allowEmptyStrings };
        }

        /// <summary>
        /// Only validity is delegated. The error message remains this attribute's own.
        /// </summary>
        public override bool IsValid(object value)
        {
            return _defaultAttribute.IsValid(value);
        }
    }
}
