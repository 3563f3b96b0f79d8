using System;
using System.ComponentModel;

namespace AppLifeCycle
{
  public partial class ObservableObject_t : INotifyPropertyChanged
  {
    public virtual event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The delegate is copied to a local so that an unsubscribe between the test and the call
    /// cannot lead to a call through null.
    /// </summary>
    protected void RaisePropertyChanged(string aPropertyName)
    {
      PropertyChangedEventArgs args = new PropertyChangedEventArgs(aPropertyName);
      PropertyChangedEventHandler aHandler = PropertyChanged;
      if (aHandler != null)
      {
        aHandler(this, args);
      }
    }

    /// <summary>
    /// Sets the property value of an object and raises
    /// the PropertyChanged event if the new value is
    /// different than the old value.
    /// </summary>
    /// <typeparam name="Type_t">The type of the property.</typeparam>
    /// <param name="aPropertyName">The name of the property.</param>
    /// <param name="aMember">The property to be set.</param>
    /// <param name="aValue">The value to set the property to.</param>
    /// <returns>True if the value was changed, or false if the value was set the the same value.</returns>
    protected bool Set<Type_t>(string aPropertyName, ref Type_t aMember, Type_t aValue)
    {
      // Equals is called on the current value, so for a reference type aMember must not be null,
      // or a NullReferenceException is thrown.
      bool aValueChanged = false;

      if (!aMember.Equals(aValue))
      {
        // The field is assigned before the event fires, so handlers that read the property back
        // see the new value. HandleSoftwareUpdateStatusChange relies on this.
        aMember = aValue;

        PropertyChangedEventArgs args = new PropertyChangedEventArgs(aPropertyName);
        PropertyChangedEventHandler aHandler = PropertyChanged;
        if (aHandler != null)
        {
          aHandler(this, args);
        }
        aValueChanged = true;
      }
      return aValueChanged;
    }
  }
}
