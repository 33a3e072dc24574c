/*
 * Base field hooks that do nothing: loading ignores its items, dumping returns an empty list, and
 * CreateStatus returns a fresh status whatever its arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;


public class FieldSettings
{
  public virtual void LoadItems(Field field, IList items) {}

  public virtual IList DumpItems(Field field)
  {
    return new ArrayList();
  }

  public virtual FieldItemStatus CreateStatus(FieldItemMetadata metadata, DateTime birthtime)
  {
    return new FieldItemStatus();
  }
}
