/*
 * Contract that checks a page title against a set of actual values, using the string comparison
 * the caller passes in.
 */
namespace BrameVel.BL.Filters
{
    using System;
    using System.Collections.Generic;
    
    internal interface ITitleEvaluator
    {
        bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison);
    }
}
