/*
 * Merges the assembly's locator, converter and style dictionaries into the application resources
 * once, guarded by a static flag. Lookups through Application.Current.Resources, such as the
 * controller's, can then find entries from these files.
 */
using System;
using System.Windows;

namespace TaskUI.Utilities
{
  // SharedDictionaryManager
  // Manages our separate Application resource dictionaries.
  // Creates an Application when none exists, since this assembly
  // has no App.xaml of its own.

  internal static class SharedDictionaryManager
  {
    public static void EnsureApplicationResources()
    {
      if (!mIsInitialized)
      {
        if (Application.Current == null)
        {
          // Constructing an Application registers it as Application.Current, which the merge steps
          // below depend on, so the object needs no variable.
          new Application();
          Window window = new Window();
          window.Visibility = Visibility.Hidden;
        }
        // The locator dictionary is merged first; if merged dictionaries share a key, the one
        // added last wins.
        Application.Current.Resources.MergedDictionaries.Add(
          Application.LoadComponent(
            new Uri(
              "TaskUI;component/Resources/ViewModelLocator.xaml",
              UriKind.Relative))
          as ResourceDictionary);

        Application.Current.Resources.MergedDictionaries.Add(
          Application.LoadComponent(
            new Uri(
              "TaskUI;component/Resources/Converters.xaml",
              UriKind.Relative))
          as ResourceDictionary);

        Application.Current.Resources.MergedDictionaries.Add(
          Application.LoadComponent(
            new Uri(
              "TaskUI;component/Resources/xaml/ButtonStyles.xaml",
              UriKind.Relative))
          as ResourceDictionary);

        Application.Current.Resources.MergedDictionaries.Add(
          Application.LoadComponent(
            new Uri(
              "TaskUI;component/Resources/xaml/TextBlockStyles.xaml",
              UriKind.Relative))
          as ResourceDictionary);

        // Set only after all four merges succeed, so if a load throws, the next call runs every
        // step again.
        mIsInitialized = true;
      }
    }

    #region private members
    private static bool mIsInitialized;
    #endregion
  }
}
