/*
 * Pages an in-memory sequence. PageItems and PageCount both enumerate DataSource again on every
 * read, so DataSource must be set before either is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvcGallery3.Extensions.Html
{
    /// <summary>
    /// One page of a data source: PageIndex counts from 1.
    /// </summary>
    public class PagedViewModel<T>
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public IEnumerable<T> DataSource { get; set; }

        public IEnumerable<T> PageItems
        {
            // With PageIndex 3 and PageSize 10, this skips 20 items and yields items 21 to 30.
            get { return DataSource.Skip((PageIndex - 1) * PageSize).Take(PageSize); }
        }

        public int PageCount
        {
            // With 25 items and size 10, 2.5 rounds up to 3 pages.
            get { return (int)Math.Ceiling(DataSource.Count() / (double)PageSize); }
        }
    }
}
