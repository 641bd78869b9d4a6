/*
 * Exposes a POST that appends an item and a GET that filters items by search. All added items sit
 * in one static in-memory list that lasts for the process and is shared by every request.
 */
using System.Collections.Generic;
using System.Linq;
using EVSANO.Web.ResponseLayer;
using Microsoft.AspNetCore.Mvc;

namespace EVSANO.Web.Example
{
    [Route("items")]
    public class ItemsController : ControllerBase
    {
        private static readonly List<Item> _items = new List<Item>();

        [HttpPost]
        public Item Add([FromBody] Item item)
        {
            _items.Add(item);
            return item;
        }

        [HttpGet]
        public ListResult<Item> List(string search)
        {
            // A null search returns every item; otherwise Name must contain search as a
            // case-sensitive substring.
            var found = _items.Where(i => search == null || i.Name.Contains(search)).ToList();
            // With desk and chair stored and search "es", found holds one item and the list total
            // is 2.
            return ListResult<Item>.Ok(found, found.Count, _items.Count);
        }
    }
}
