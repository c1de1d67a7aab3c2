/*
 * Extension and helper methods that walk the WPF visual tree through VisualTreeHelper to set
 * IsEnabled in bulk. They act on an element and all its descendants, on an element and its
 * ancestors, or on descendants matched by a generic type or by a list of exact runtime types. The
 * finders collect matches depth-first into a list, and the setters then apply IsEnabled to each
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Lorvovia.Utilities
{
  public static class WPF
  {
    public static void SetEnabledWithChildren(this DependencyObject element, bool doEnable)
    {
      if (element != null)
      {
        // Nodes that are not UIElements are skipped but still descended into, so controls beneath
        // them are reached.
        if (element is UIElement)
          (element as UIElement).IsEnabled = doEnable;

        int count = VisualTreeHelper.GetChildrenCount(element);
        for (int i = 0; i < count; ++i)
        {
          var child = VisualTreeHelper.GetChild(element, i);
          SetEnabledWithChildren(child, doEnable);
        }
      }
    }

    public static void SetEnabledWithParents(this DependencyObject element, bool doEnable)
    {
      if (element != null)
      {
        if (element is UIElement)
          (element as UIElement).IsEnabled = doEnable;

        // Walks up one visual parent per call until GetParent returns null at the root of the
        // tree.
        SetEnabledWithParents(VisualTreeHelper.GetParent(element), doEnable);
      }
    }

    public static void FindAndSetControlTypeEnabled<T>(DependencyObject container, bool doEnable) where T :  UIElement
    {
      var foundElements = FindVisualChildren<T>(container);
      foreach (var element in foundElements)
          element.IsEnabled = doEnable;
    }

    public static IEnumerable<T> FindVisualChildren<T>(DependencyObject container) where T :  DependencyObject
    {
      List<T> list = new List<T>();
      // The container itself is never added; only its descendants are tested, each parent before
      // its own children.
      FindVisualChildren<T>(list, container);
      return list;
    }

    private static void FindVisualChildren<T>(List<T> list, DependencyObject container) where T :  DependencyObject
    {
      if (container != null)
      {
        int count = VisualTreeHelper.GetChildrenCount(container);
        for (int i = 0; i < count; ++i)
        {
          var child = VisualTreeHelper.GetChild(container, i);
          // 'is T' also matches subclasses of T, unlike the exact type test in
          // FindUIElementsOfType.
          if (child is T)
            list.Add((T)child);

          FindVisualChildren<T>(list, child);
        }
      }
    }

    public static void FindAndSetControlTypeEnabled(DependencyObject container, Type type, bool doEnable)
    {
      // Wraps the single type in a list so both overloads share one search.
      FindAndSetControlTypesEnabled(container, new List<Type>() { type }, doEnable);
    }

    public static void FindAndSetControlTypesEnabled(DependencyObject container, IEnumerable<Type> types, bool doEnable)
    {
      var foundElements = FindUIElementsOfType(container, types);
      foreach (var element in foundElements)
        element.IsEnabled = doEnable;
    }

    public static IEnumerable<UIElement> FindUIElementsOfType(DependencyObject container, Type type)
    {
      return FindUIElementsOfType(container, new List<Type>() { type });
    }

    public static IEnumerable<UIElement> FindUIElementsOfType(DependencyObject container, IEnumerable<Type> types)
    {
      List<UIElement> list = new List<UIElement>();
      FindUIElementsOfType(list, container, types);
      return list;
    }

    private static void FindUIElementsOfType(List<UIElement> list, DependencyObject container, IEnumerable<Type> types)
    {
      if (container != null)
      {
        int count = VisualTreeHelper.GetChildrenCount(container);
        for (int i = 0; i < count; ++i)
        {
          var child = VisualTreeHelper.GetChild(container, i);
          // Compares exact runtime types, so a subclass of a listed type is not matched; for
          // example, listing ButtonBase matches no Button, because a Button's runtime type is
          // Button.
          if (child is UIElement && types.Contains(child.GetType()))
            list.Add((UIElement)child);

          FindUIElementsOfType(list, child, types);
        }
      }
    }
  }
}
