/*
 * Default cage item settings. The base DefaultId throws for every type, so reading
 * defaultBackgroundId needs a subclass to override DefaultId.
 */
using System;


public class CageItemsSettings
{
  public virtual string backgroundType
  {
    get
    {
      return "Background";
    }
  }

  public virtual string defaultBackgroundId
  {
    get
    {
      return DefaultId(backgroundType);
    }
  }

  public virtual string DefaultId(string type)
  {
    throw new InvalidOperationException(string.Format("No default cage item for type `{0}'!", type));
  }
}
