// Stand-in of the Unity engine: the inspector attributes SerializeField, PropertyAttribute, Header and Range.
using System;

namespace UnityEngine
{
  [AttributeUsage(AttributeTargets.Field)]
  public sealed class SerializeField : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public abstract class PropertyAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class HeaderAttribute : PropertyAttribute
  {
    public readonly string header;

    public HeaderAttribute(string header) { this.header = header; }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public sealed class RangeAttribute : PropertyAttribute
  {
    public readonly float min;
    public readonly float max;

    public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
  }
}
