/*
 * Compares URIs for use as dictionary keys: two URIs match when Uri.Equals holds, which ignores
 * the fragment, and, if either fragment starts with "#!", when their fragments are also identical,
 * so hashbang routes such as #!/a and #!/b stay separate.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.XmlSitemaps
{
  public class UriHashbangComparer : IEqualityComparer<Uri>
  {
    #region IEqualityComparer<Uri> Members
    public bool Equals(Uri x, Uri y)
    {
      bool b = x.Equals(y);
      if (!b) return false;
      string hashBang = "#!";
      if (x.Fragment != null && x.Fragment.StartsWith(hashBang, StringComparison.Ordinal) ||
        y.Fragment != null && y.Fragment.StartsWith(hashBang, StringComparison.Ordinal))
      {
        if (x.Fragment == null || y.Fragment == null)
          return false;
        return x.Fragment.Equals(y.Fragment);
      }
      return b;
    }

    public int GetHashCode(Uri obj)
    {
      if (obj.Fragment != null && obj.Fragment.StartsWith("#!", StringComparison.Ordinal))
        return obj.GetHashCode() + obj.Fragment.GetHashCode();
      return obj.GetHashCode();
    }
    #endregion
  }
}
