/*
 * Holds the expressions that DataExtractor evaluates on every page.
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
