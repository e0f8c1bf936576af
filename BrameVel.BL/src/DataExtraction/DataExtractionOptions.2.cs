/*
 * Holds the collection of Expression entities that a data extraction works with; the collection is
 * null until set.
 */
using System.Collections.ObjectModel;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.DataExtraction
{
    public class DataExtractionOptions
    {
        public Collection<Expression> WorkingExpressions { get; set; }
    }
}
