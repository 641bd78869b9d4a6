/*
 * Wraps one page of results together with filtered and total record counts for list responses.
 */
using System.Collections.Generic;

namespace EVSANO.Web.ResponseLayer
{
    public class ListResult<T> where T : class
    {
        public List<T> Data { get; set; }
        public int RecordsFiltered { get; set; }
        public int RecordsTotal { get; set; }

        /// <summary>
        /// The count parameter fills RecordsFiltered and totalCount fills RecordsTotal. The list is
        /// stored as given.
        /// </summary>
        public static ListResult<T> Ok(List<T> data, int count, int totalCount) => new ListResult<T>()
        { 
            Data = data, 
            RecordsFiltered = count, 
            RecordsTotal= totalCount 
        };
    }
}
