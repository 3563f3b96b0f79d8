/*
 * Defines combo box entries for activities and a separator. An activity item built from a string
 * alone is marked not predefined, with resource id 0. Its public fields can be changed afterwards.
 * The separator always displays the same fixed run of dashes.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using bc;
using clr;
namespace ck
{
  class ActivityComboBoxItem_t
  {
    public uint mResourceId;
    public string mResourceString;

    public bool mIsPredefinedActivity;

    public ActivityComboBoxItem_t(string aResourceString)
    {
      // This constructor sets no resource id, so a non-zero id or the predefined flag must be
      // assigned through the public fields.
      mIsPredefinedActivity = false;
      mResourceId = 0;
      mResourceString = aResourceString;
    }

    public bool IsPredefinedActivity
    {
      get
      {
        bool result;
        result = mIsPredefinedActivity;
        return result;
      }
    }

    public uint ResourceId()
    {
      uint result;
      result = mResourceId;
      return result;

    }

    public override System.String ToString()
    {
      string result;
      result = mResourceString;
      return result;
    }

  }

  class ComboBoxSeparator_t
  {
    public ComboBoxSeparator_t()
    {
    }

    public override System.String ToString()
    {
      string result;
      result = "----------------------------------------";
      return result;
    }
  }

}
