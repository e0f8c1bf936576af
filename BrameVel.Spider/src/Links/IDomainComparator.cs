namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Decides whether two domain names count as the same.
    /// </summary>
    public interface IDomainComparator
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="domain1"></param>
        /// <param name="domain2"></param>
        /// <returns></returns>
        bool Matches(string domain1, string domain2);
    }
}
