/*
 * Validation failure type that inherits the base title, detail and 400 status.
 */
namespace EVSANO.Core.Exceptions
{
    public class U1ValidationException : U1Exception
    {
        public U1ValidationException(string message) : base(message)
        {
        }
    }
}
