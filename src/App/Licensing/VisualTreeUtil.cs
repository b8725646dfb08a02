/*
 * Walks WPF visual trees to translate named controls from a localization dictionary and to find
 * the nearest ancestor or first descendant of a given type. Translation visits every descendant
 * depth-first and passes each Control to TranslateControl, which looks up text by the control's
 * Name and writes it only into buttons, check boxes and labels.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Licensing;

/// <summary>
/// Navega a arvore visual do WPF aplicando conteudo de idioma.
/// </summary>
internal static class VisualTreeUtil
{
    public static void TranslateControls(DependencyObject e, Dictionary<string, Dictionary<string, string>> dictionary)
    {
        if (e == null || dictionary == null)
        {
            return;
        }
        int childrenCount = VisualTreeHelper.GetChildrenCount(e);
        for (int i = 0; i < childrenCount; i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(e, i);
            if (child is Control control)
            {
                TranslateControl(control, dictionary);
            }
            // Recursion also continues into controls, so controls nested inside other controls are
            // reached too.
            TranslateControls(child, dictionary);
        }
    }

    public static T FindAncestor<T>(DependencyObject e) where T : DependencyObject
    {
        if (e == null)
        {
            return null;
        }
        // The search starts from the parent, so e itself is never returned even if it is a T.
        for (DependencyObject parent = VisualTreeHelper.GetParent(e); parent != null; parent = VisualTreeHelper.GetParent(parent))
        {
            if (parent is T result)
            {
                return result;
            }
        }
        return null;
    }

    public static T FindDescendant<T>(DependencyObject e) where T : DependencyObject
    {
        if (e == null)
        {
            return null;
        }
        int childrenCount = VisualTreeHelper.GetChildrenCount(e);
        for (int i = 0; i < childrenCount; i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(e, i);
            // Each child is checked before the search descends into it, in child order. The first
            // match wins, and e itself is not tested.
            if (child is T result)
            {
                return result;
            }
            T descendant = FindDescendant<T>(child);
            if (descendant != null)
            {
                return descendant;
            }
        }
        return null;
    }

    private static void TranslateControl(Control e, Dictionary<string, Dictionary<string, string>> dictionary)
    {
        // Controls without a name are skipped because the lookup key is the Name.
        if (string.IsNullOrWhiteSpace(e.Name))
        {
            return;
        }
        string content = LocalizedStrings.GetLocalizedText(dictionary, e.Name);
        // An empty or missing translation leaves the control's current text unchanged.
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        ApplyText(e, content);
    }

    private static void ApplyText(Control e, string content)
    {
        // Any other control type is left unchanged. CheckBox does not derive from Button, so the
        // cases do not shadow each other.
        switch (e)
        {
            case Button button:
                button.Content = content;
                break;
            case CheckBox checkBox:
                checkBox.Content = content;
                break;
            case Label label:
                label.Content = content;
                break;
        }
    }
}
