using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// Parse handlers for the name bindings of waypoints, routes, tracks and overlays. A typed
	/// name is trimmed before it is stored; a name that is empty after trimming is refused: the
	/// data keeps its name and the control shows an error until a valid name is stored or
	/// ResetErrorValue clears it.
	/// </summary>
	internal class UserDataNamingConverter_t : Singleton_t<UserDataNamingConverter_t>
	{
		private readonly ErrorProvider mError;
		private readonly List<Control> mErrorControls;

		private UserDataNamingConverter_t()
		{
			mError = new ErrorProvider();
			mErrorControls = new List<Control>();
		}

		public void HandleWptNameParse(object aSender, ConvertEventArgs aArgs)
		{
			ParseName((Binding)aSender, aArgs);
		}

		public void HandleRteNameParse(object aSender, ConvertEventArgs aArgs)
		{
			ParseName((Binding)aSender, aArgs);
		}

		public void HandleTrkNameParse(object aSender, ConvertEventArgs aArgs)
		{
			ParseName((Binding)aSender, aArgs);
		}

		public void HandleJovlNameParse(object aSender, ConvertEventArgs aArgs)
		{
			ParseName((Binding)aSender, aArgs);
		}

		public void ResetErrorValue(Control aControl)
		{
			mError.SetError(aControl, string.Empty);
			mErrorControls.Remove(aControl);
		}

		public void ResetErrorValue()
		{
			foreach (Control vControl in mErrorControls)
			{
				mError.SetError(vControl, string.Empty);
			}
			mErrorControls.Clear();
		}

		private void ParseName(Binding aBinding, ConvertEventArgs aArgs)
		{
			string vName = aArgs.Value == null ? string.Empty : aArgs.Value.ToString().Trim();
			if (vName.Length != 0)
			{
				ResetErrorValue(aBinding.Control);
				aArgs.Value = vName;
				return;
			}
			mError.SetError(aBinding.Control, Module1.GetResourceManager().GetString("The name cannot be empty."));
			if (!mErrorControls.Contains(aBinding.Control))
			{
				mErrorControls.Add(aBinding.Control);
			}
			aArgs.Value = CurrentValue(aBinding);
		}

		/// <summary>
		/// The value the bound property holds now.
		/// </summary>
		private static object CurrentValue(Binding aBinding)
		{
			object vSource = aBinding.DataSource;
			PropertyDescriptor vProperty = TypeDescriptor.GetProperties(vSource)[aBinding.BindingMemberInfo.BindingField];
			return vProperty == null ? null : vProperty.GetValue(vSource);
		}
	}
}
