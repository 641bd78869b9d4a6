/*
 * Adds a minimum-length rule with a fixed message that includes the required length.
 */
using System.ComponentModel.DataAnnotations;

namespace EVSANO.Web.ModelValidation
{
    public class U1MinLengthAttribute : MinLengthAttribute
    {
        public U1MinLengthAttribute(int length) : base(length)
        {
        }

        /// <summary>
        /// The field name is ignored, so every field gets the same text. Length is the value passed
        /// to the constructor.
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            return string.Format("Значение поля должно быть более {0} символов в длину", Length);
        }
    }
}
