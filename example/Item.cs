/*
 * Request model whose Name is marked required and given a minimum length of 3.
 */
using EVSANO.Web.ModelValidation;

namespace EVSANO.Web.Example
{
    public class Item
    {
        [U1Required]
        [U1MinLength(3)]
        public string Name { get; set; }
    }
}
