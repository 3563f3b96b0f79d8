/*
 * Turns the bound selected task into an enabled flag: null gives false, and a Task_t gives true
 * unless its type is eUnknownTask. Any other value, or a target type other than bool, throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TaskUI.Model;

namespace TaskUI.Converters
{
  [ValueConversion(typeof(Object), typeof(bool))]
  public class SelectedTaskToEnabledConverter_t : IValueConverter
  {
    public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      if (targetType != typeof(bool))
      {
        { throw new InvalidOperationException(); }
      }

      if (value == null)
      {
        return false;
      }

      Task_t task = value as Task_t;
      if (task == null)
      {
        { throw new InvalidOperationException(); }
      }

      return (task.Type != TaskType_t.eUnknownTask);
    }


    /// <summary>
    /// One-way only; a binding that writes back through this converter throws.
    /// </summary>
    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
