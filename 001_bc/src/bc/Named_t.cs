/*
 * Base for named objects: ToString shows Name, and subclasses call raise_NameChanged to notify
 * NameChanged subscribers.
 */
using System;

namespace bc {

  internal abstract class Named_t : NamedIntf_t {

    public abstract string Name {
      get;
      set;
    }

    public override string ToString() {
      return Name;
    }

    public event EventHandler NameChanged;

    protected void raise_NameChanged(object aSender, EventArgs aArgs) {
      EventHandler lHandler = NameChanged;
      if (lHandler != null) {
        lHandler(aSender, aArgs);
      }
    }
  }
}
