using System;
using Globals = Module1;

namespace BaseCamp {
// Begin class ProtectedString_t
  /// <summary>
  /// String serialization class.
  /// </summary>
  internal partial class ProtectedString_t : IDisposable {
// Begin field String ProtectedString_t::mValue
    private string mValue;
// End field String ProtectedString_t::mValue

// Begin constructor
    public ProtectedString_t(string aValue)
    {
      // The string is held as given; null is allowed and is written as an empty record.
      mValue = aValue;
    }
// End constructor

// Begin constructor
    public ProtectedString_t()
    {
      mValue = null;
    }
// End constructor

// Begin property ProtectedString_t::Value
    public string Value
    {
      get { return mValue; }
      set { mValue = value; }
    }
// End property ProtectedString_t::Value

// Begin method ProtectedString_t::Write
    public virtual unsafe void Write(bin.ostream* aStream)
    {
      // Writes the byte length and then the bytes. A null string and an empty string both give a
      // length of zero, so they cannot be told apart when read back.
      if (mValue == null) {
        Globals.Write(aStream, 0);
      }
      else
      {
        byte[] bytes = Globals.GetBytes(mValue);
        Globals.Write(aStream, bytes.Length);
        for (int i = 0;i < bytes.Length;i = i + 1)
        {
          Globals.Write(aStream, bytes[i]);
        }
      }

    }
// End method ProtectedString_t::Write

// Begin method ProtectedString_t::Release
    private void Release()
    {
      mValue = null;
    }
// End method ProtectedString_t::Release

// Begin method ProtectedString_t::Dispose
    protected virtual void Dispose(bool aDisposing)
    {
      if (aDisposing) {
        Release();
      }
    }
// End method ProtectedString_t::Dispose

// Begin method ProtectedString_t::Dispose
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
// End method ProtectedString_t::Dispose
  }
// End class ProtectedString_t
} //end of namespace BaseCamp
