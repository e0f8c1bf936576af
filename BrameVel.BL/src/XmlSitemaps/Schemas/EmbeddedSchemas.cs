/*
 * Exposes schema documents stored as string resources of this assembly, one property per resource
 * name, which the sitemap validator parses and adds to its schema set. The ResourceManager is
 * created on first use and cached in a static field, and a null Culture lets lookups use the
 * current UI culture.
 */
namespace BrameVel.BL.XmlSitemaps.Schemas
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal class EmbeddedSchemas
  {
    private static global::System.Resources.ResourceManager resourceMan;
  
    private static global::System.Globalization.CultureInfo resourceCulture;
  
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal EmbeddedSchemas()
    {
    }
  
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        // Created on first access; if two threads race here, each builds an equivalent manager and
        // the last one assigned is kept.
        if (object.ReferenceEquals(resourceMan, null))
        {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrameVel.BL.XmlSitemaps.Schemas.EmbeddedSchemas", typeof(EmbeddedSchemas).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
  
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        // Setting this changes the culture that every schema lookup below uses.
        resourceCulture = value;
      }
    }
  
    /// <summary>
    /// Returns the schema text stored under this resource name; GetString returns null when no such
    /// resource exists.
    /// </summary>
    internal static string siteindex {
      get {
        return ResourceManager.GetString("siteindex", resourceCulture);
      }
    }
  
    internal static string sitemap {
      get {
        return ResourceManager.GetString("sitemap", resourceCulture);
      }
    }
  
    internal static string sitemap_image {
      get {
        return ResourceManager.GetString("sitemap_image", resourceCulture);
      }
    }
  
    internal static string sitemap_mobile {
      get {
        return ResourceManager.GetString("sitemap_mobile", resourceCulture);
      }
    }
  
    internal static string sitemap_news {
      get {
        return ResourceManager.GetString("sitemap_news", resourceCulture);
      }
    }
  
    internal static string sitemap_video {
      get {
        return ResourceManager.GetString("sitemap_video", resourceCulture);
      }
    }
  
    internal static string xhtml1_strict {
      get {
        return ResourceManager.GetString("xhtml1_strict", resourceCulture);
      }
    }
  
    internal static string xml {
      get {
        return ResourceManager.GetString("xml", resourceCulture);
      }
    }
  }
}
