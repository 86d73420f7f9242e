/*
 * Attribute carrying a namespace name and an integer count, both set by its constructor.
 */
using System;

#pragma warning disable 1591

public class NamespaceAttribute : Attribute
{
  public string NamespaceName;
  public int count;
  public NamespaceAttribute(int count, string namespaceName)
  {
    this.count = count;
    this.NamespaceName = namespaceName;
  }
}
