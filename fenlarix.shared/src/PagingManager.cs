/*
 * Returns one zero-based page of at most two items from a list; page 1 skips two items and yields
 * items 2 and 3.
 */
using System.Collections.Generic;
using System.Linq;

namespace fenlarix.shared
{
    public static class PagingManager
    {
        public static List<T> GetChunkedList<T>(List<T> fullList ,int currentPageNumber) where T: new()
        {
            const int numberOfItemsPerPage = 2;
            var chunkedList = fullList.Skip(numberOfItemsPerPage * currentPageNumber).Take(numberOfItemsPerPage);
            return chunkedList.ToList();
        }

    }
}
