/*
 * Declares attribute classes that carry metadata and hold no behaviour of their own. Most are
 * empty markers whose only meaning is the kind of target their AttributeUsage allows. The rest
 * keep constructor arguments in get-only properties that are set once when the attribute is built.
 * Those marked AllowMultiple may be applied several times to the same class or assembly; the
 * others may appear at most once per target.
 */
using System;

#pragma warning disable 1591

namespace MiteTo.Annotations
{
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class NoEnumerationAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class RegexPatternAttribute : Attribute { }

  /// <summary>
  /// Allowed on classes, structs, enums and interfaces, but not on members, delegates or
  /// assemblies.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
                  AttributeTargets.Interface)]
  public sealed class NoReorderAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class XamlItemsControlAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class XamlItemBindingOfItemsControlAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class XamlItemStyleOfItemsControlAttribute : Attribute { }

  /// <summary>
  /// AllowMultiple lets one class carry several of these, each pairing a tag name with a control
  /// type.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class AspChildControlTypeAttribute : Attribute
  {
    /// <summary>
    /// Stores both arguments as given, with no null check of its own.
    /// </summary>
    public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] Type controlType)
    {
      TagName     = tagName;
      ControlType = controlType;
    }

    [NotNull]
    public string TagName { get; }

    [NotNull]
    public Type ControlType { get; }
  }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldsAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspMethodPropertyAttribute : Attribute { }

  /// <summary>
  /// Primary constructor: the parameter is copied into the Attribute property when the instance is
  /// built.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class AspRequiredAttributeAttribute([NotNull] string attribute) : Attribute
  {
    [NotNull]
    public string Attribute { get; } = attribute;
  }

  /// <summary>
  /// Holds a single flag, and it must always be passed because the constructor gives it no default.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspTypePropertyAttribute(bool createConstructorReferences) : Attribute
  {
    public bool CreateConstructorReferences { get; } = createConstructorReferences;
  }

  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorImportNamespaceAttribute([NotNull] string name) : Attribute
  {
    [NotNull]
    public string Name { get; } = name;
  }

  /// <summary>
  /// Both strings are kept exactly as passed, so argument order matters: the type comes first, then
  /// the field name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName) : Attribute
  {
    [NotNull]
    public string Type { get; } = type;

    [NotNull]
    public string FieldName { get; } = fieldName;
  }

  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorDirectiveAttribute([NotNull] string directive) : Attribute
  {
    [NotNull]
    public string Directive { get; } = directive;
  }

  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorPageBaseTypeAttribute : Attribute
  {
    /// <summary>
    /// This overload leaves PageName null.
    /// </summary>
    public RazorPageBaseTypeAttribute([NotNull] string baseType)
    {
      BaseType = baseType;
    }

    /// <summary>
    /// Same as the one-argument form, except that pageName may also be given; passing null gives
    /// the same state as that form.
    /// </summary>
    public RazorPageBaseTypeAttribute([NotNull] string baseType, string? pageName)
    {
      BaseType = baseType;
      PageName = pageName;
    }

    [NotNull]
    public string BaseType { get; }

    [CanBeNull]
    public string? PageName { get; }
  }

  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorHelperCommonAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class RazorLayoutAttribute : Attribute { }

#pragma warning restore 1591

  /// <summary>
  /// These last three mark only methods or, for the third, parameters, each at most once per
  /// target.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteLiteralMethodAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteMethodAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class RazorWriteMethodParameterAttribute : Attribute { }
}
