/*
 * Asset folder paths built under root. A subclass must override root, because Path.Combine throws
 * on the base null value.
 */
using System.IO;


public class AssetPathsSettings
{
  public virtual string root
  {
    get
    {
      return null;
    }
  }

  public virtual string evolutionRequirementsView
  {
    get
    {
      return Path.Combine(root, "Evolution Requirements View");
    }
  }
}
