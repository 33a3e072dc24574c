/*
 * Base purchase settings with no products. Both product sequences are empty, every product maps to
 * the sprite name "empty", and ApplyProduct throws InvalidOperationException for any id.
 */
using System;
using System.Collections;
using System.Collections.Generic;


public class IAPSettings
{
  public virtual IEnumerable<string> productIds
  {
    get
    {
      yield break;
    }
  }

  public virtual IEnumerable<EditorStoreProduct> productStubs
  {
    get
    {
      yield break;
    }
  }

  public virtual string GetSpriteName(string productId)
  {
    return "empty";
  }

  public virtual void ApplyProduct(string productId)
  {
    throw new InvalidOperationException();
  }
}
