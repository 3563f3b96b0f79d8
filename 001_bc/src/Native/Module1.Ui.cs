using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The program's window and drawing glue: list columns, combo boxes and animated windows through
/// Windows Forms, fonts through System.Drawing, and the GDI+ flat calls straight into GDI+
/// (gdiplus.dll; libgdiplus under Mono).
/// </summary>
internal partial class Module1
{
	private const int cAnimateHide = 0x10000;
	private const int cAnimateActivate = 0x20000;

	/// <summary>The native LOGFONTW, 92 bytes.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private sealed class LogFont_t
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string lfFaceName;
	}

	/// <summary>Shows or hides the window; the slide itself is not drawn.</summary>
	internal static void AnimateWindow(int aHandle, uint aTime, uint aFlags)
	{
		Control vControl = Control.FromHandle((IntPtr)aHandle);
		if (vControl == null)
		{
			return;
		}
		if ((aFlags & cAnimateHide) != 0)
		{
			vControl.Hide();
			return;
		}
		vControl.Show();
		if ((aFlags & cAnimateActivate) != 0)
		{
			Form vForm = vControl as Form;
			if (vForm != null)
			{
				vForm.Activate();
			}
			else
			{
				vControl.Focus();
			}
		}
	}

	/// <summary>
	/// Fits the column to its header and its rows' texts; GrowOnly never makes it narrower. The
	/// texts are measured here: lists are fitted while they are refilled, and between BeginUpdate
	/// and EndUpdate Mono's AutoResize only marks the column (its Width reads -1 or -2). An empty
	/// virtual list keeps its widths.
	/// </summary>
	internal static void AutoSizeColumn(ColumnHeader aColumn, AutoSizeMode aMode)
	{
		ListView vList = aColumn.ListView;
		if (vList == null || vList.VirtualMode && vList.VirtualListSize == 0)
		{
			return;
		}
		int vWidth = TextRenderer.MeasureText(aColumn.Text, vList.Font).Width;
		for (int vRow = 0; vRow < vList.Items.Count; vRow++)
		{
			ListViewItem vItem = vList.Items[vRow];
			if (aColumn.Index < vItem.SubItems.Count)
			{
				vWidth = Math.Max(vWidth, TextRenderer.MeasureText(vItem.SubItems[aColumn.Index].Text, vItem.Font).Width);
			}
		}
		vWidth += 8;
		aColumn.Width = aMode == AutoSizeMode.GrowOnly ? Math.Max(aColumn.Width, vWidth) : vWidth;
	}

	/// <summary>Widens the drop-down list to its widest item (never below the box itself).</summary>
	internal static void FitDropDownWidth(ComboBox aComboBox)
	{
		int vWidth = aComboBox.Width;
		int vScrollBar = aComboBox.Items.Count > aComboBox.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;
		foreach (object vItem in aComboBox.Items)
		{
			int vItemWidth = TextRenderer.MeasureText(aComboBox.GetItemText(vItem), aComboBox.Font).Width + vScrollBar;
			vWidth = Math.Max(vWidth, vItemWidth);
		}
		aComboBox.DropDownWidth = vWidth;
	}

	/// <summary>Lets the box size itself to its contents in the given mode.</summary>
	internal static void SetAutoSizeMode(ComboBox aComboBox, AutoSizeMode aMode)
	{
		typeof(Control).GetMethod("SetAutoSizeMode", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aComboBox, new object[] { aMode });
		aComboBox.AutoSize = true;
	}

	/// <summary>
	/// The fonts behind the handles handed out, kept until DeleteObject: under Mono a handle is the
	/// Font's own native font, freed with it, and Font.FromHfont always fails (libgdiplus 6.1).
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<IntPtr, Font> sFonts = new System.Collections.Generic.Dictionary<IntPtr, Font>();

	/// <summary>The program's default font as a font handle.</summary>
	internal static unsafe void* GetDefaultFont()
	{
		sFonts[Control.DefaultFont.ToHfont()] = Control.DefaultFont;
		return (void*)Control.DefaultFont.ToHfont();
	}

	/// <summary>A handle to a copy of the font, valid until DeleteObject.</summary>
	internal static IntPtr ToHfont(Font aFont)
	{
		Font vFont = (Font)aFont.Clone();
		sFonts[vFont.ToHfont()] = vFont;
		return vFont.ToHfont();
	}

	/// <summary>A copy of the font behind a handle; ArgumentException for a handle that names none.</summary>
	internal static Font FromHfont(IntPtr aFont)
	{
		Font vFont;
		if (!sFonts.TryGetValue(aFont, out vFont))
		{
			throw new ArgumentException("Not a font handle.");
		}
		return (Font)vFont.Clone();
	}

	/// <summary>Frees the font behind the handle (the default font stays).</summary>
	internal static void DeleteObject(IntPtr aHfont)
	{
		Font vFont;
		if (sFonts.TryGetValue(aHfont, out vFont) && vFont != Control.DefaultFont)
		{
			sFonts.Remove(aHfont);
			vFont.Dispose();
		}
	}

	/// <summary>The LOGFONTW of a font handle, in native memory that the caller may free with delete.</summary>
	internal static unsafe void* GetLogFont(void* aFont)
	{
		void* vLogFont = NativeHeap_t.Allocate((uint)Marshal.SizeOf(typeof(LogFont_t)));
		GetObjectW(aFont, Marshal.SizeOf(typeof(LogFont_t)), vLogFont);
		return vLogFont;
	}

	/// <summary>A font handle made from a LOGFONTW; zero when there is none.</summary>
	internal static unsafe IntPtr CreateFontIndirectW(void* aLogFont)
	{
		if (aLogFont == null)
		{
			return IntPtr.Zero;
		}
		LogFont_t vLogFont = (LogFont_t)Marshal.PtrToStructure((IntPtr)aLogFont, typeof(LogFont_t));
		// Mono's Font.FromLogFont takes only its own LOGFONT: the font is made from the fields (96 dpi).
		FontStyle vStyle = (vLogFont.lfWeight >= 700 ? FontStyle.Bold : 0) | (vLogFont.lfItalic != 0 ? FontStyle.Italic : 0) | (vLogFont.lfUnderline != 0 ? FontStyle.Underline : 0) | (vLogFont.lfStrikeOut != 0 ? FontStyle.Strikeout : 0);
		using (Font vFont = new Font(vLogFont.lfFaceName, Math.Abs(vLogFont.lfHeight) * 72f / 96f, vStyle))
		{
			return ToHfont(vFont);
		}
	}

	/// <summary>Writes up to aC bytes of the font handle's LOGFONTW to aPv; returns the bytes written (0 for no font).</summary>
	internal static unsafe int GetObjectW(void* aH, int aC, void* aPv)
	{
		if (aH == null)
		{
			return 0;
		}
		LogFont_t vLogFont = new LogFont_t();
		using (Font vFont = FromHfont((IntPtr)aH))
		{
			vFont.ToLogFont(vLogFont);
			vLogFont.lfFaceName = vFont.Name;
		}
		int vSize = Marshal.SizeOf(typeof(LogFont_t));
		if (aPv == null)
		{
			return vSize;
		}
		IntPtr vBuffer = Marshal.AllocHGlobal(vSize);
		try
		{
			Marshal.StructureToPtr(vLogFont, vBuffer, false);
			int vCount = Math.Min(aC, vSize);
			memmove(aPv, (void*)vBuffer, (uint)vCount);
			return vCount;
		}
		finally
		{
			Marshal.FreeHGlobal(vBuffer);
		}
	}

	private static class GdiPlus_t
	{
		private const string cLibrary = "gdiplus.dll";

		[DllImport(cLibrary)] internal static extern int GdipDeleteFont(IntPtr aFont);
		[DllImport(cLibrary)] internal static extern int GdipDeleteFontFamily(IntPtr aFamily);
		[DllImport(cLibrary)] internal static extern int GdipDeleteGraphics(IntPtr aGraphics);
		[DllImport(cLibrary)] internal static extern int GdipDeleteMatrix(IntPtr aMatrix);
		[DllImport(cLibrary)] internal static extern int GdipDeletePen(IntPtr aPen);
		[DllImport(cLibrary)] internal static extern int GdipDeleteStringFormat(IntPtr aFormat);
		[DllImport(cLibrary)] internal static extern int GdipDrawImageRect(IntPtr aGraphics, IntPtr aImage, float aX, float aY, float aWidth, float aHeight);
		[DllImport(cLibrary)] internal static extern int GdipDrawRectangle(IntPtr aGraphics, IntPtr aPen, float aX, float aY, float aWidth, float aHeight);
		[DllImport(cLibrary)] internal static extern int GdipFillRectangle(IntPtr aGraphics, IntPtr aBrush, float aX, float aY, float aWidth, float aHeight);
		[DllImport(cLibrary)] internal static extern int GdipGetFamily(IntPtr aFont, out IntPtr aFamily);
		[DllImport(cLibrary)] internal static extern int GdipRestoreGraphics(IntPtr aGraphics, uint aState);
		[DllImport(cLibrary)] internal static extern int GdipSetCompositingQuality(IntPtr aGraphics, int aQuality);
		[DllImport(cLibrary)] internal static extern int GdipSetInterpolationMode(IntPtr aGraphics, int aMode);
		[DllImport(cLibrary)] internal static extern int GdipSetPageUnit(IntPtr aGraphics, int aUnit);
		[DllImport(cLibrary)] internal static extern int GdipSetSmoothingMode(IntPtr aGraphics, int aMode);
		[DllImport(cLibrary)] internal static extern int GdipSetTextRenderingHint(IntPtr aGraphics, int aHint);
		[DllImport(cLibrary)] internal static extern int GdipTransformPath(IntPtr aPath, IntPtr aMatrix);
		[DllImport(cLibrary)] internal static extern int GdipTranslateMatrix(IntPtr aMatrix, float aOffsetX, float aOffsetY, int aOrder);
	}

	internal static void GdipDeleteFont(int aFont) => GdiPlus_t.GdipDeleteFont((IntPtr)aFont);

	internal static void GdipDeleteFontFamily(int aFamily) => GdiPlus_t.GdipDeleteFontFamily((IntPtr)aFamily);

	internal static void GdipDeleteGraphics(int aGraphics) => GdiPlus_t.GdipDeleteGraphics((IntPtr)aGraphics);

	internal static void GdipDeleteMatrix(int aMatrix) => GdiPlus_t.GdipDeleteMatrix((IntPtr)aMatrix);

	internal static void GdipDeletePen(int aPen) => GdiPlus_t.GdipDeletePen((IntPtr)aPen);

	internal static void GdipDeleteStringFormat(int aFormat) => GdiPlus_t.GdipDeleteStringFormat((IntPtr)aFormat);

	internal static unsafe Gdiplus.Status GdipDrawImageRect(int aGraphics, Gdiplus.GpImage* aNativeImage, float aX, float aY, float aWidth, float aHeight)
		=> (Gdiplus.Status)GdiPlus_t.GdipDrawImageRect((IntPtr)aGraphics, (IntPtr)aNativeImage, aX, aY, aWidth, aHeight);

	internal static Gdiplus.Status GdipDrawRectangle(int aGraphics, int aPen, float aX, float aY, float aWidth, float aHeight)
		=> (Gdiplus.Status)GdiPlus_t.GdipDrawRectangle((IntPtr)aGraphics, (IntPtr)aPen, aX, aY, aWidth, aHeight);

	internal static Gdiplus.Status GdipFillRectangle(int aGraphics, int aBrush, float aX, float aY, float aWidth, float aHeight)
		=> (Gdiplus.Status)GdiPlus_t.GdipFillRectangle((IntPtr)aGraphics, (IntPtr)aBrush, aX, aY, aWidth, aHeight);

	internal static unsafe Gdiplus.Status GdipGetFamily(int aFont, Gdiplus.GpFontFamily** aFamily)
	{
		IntPtr vFamily;
		int vStatus = GdiPlus_t.GdipGetFamily((IntPtr)aFont, out vFamily);
		*aFamily = (Gdiplus.GpFontFamily*)vFamily;
		return (Gdiplus.Status)vStatus;
	}

	internal static Gdiplus.Status GdipRestoreGraphics(int aGraphics, uint aGstate) => (Gdiplus.Status)GdiPlus_t.GdipRestoreGraphics((IntPtr)aGraphics, aGstate);

	internal static Gdiplus.Status GdipSetCompositingQuality(int aGraphics, object aQuality) => (Gdiplus.Status)GdiPlus_t.GdipSetCompositingQuality((IntPtr)aGraphics, Convert.ToInt32(aQuality));

	internal static Gdiplus.Status GdipSetInterpolationMode(int aGraphics, object aMode) => (Gdiplus.Status)GdiPlus_t.GdipSetInterpolationMode((IntPtr)aGraphics, Convert.ToInt32(aMode));

	internal static Gdiplus.Status GdipSetPageUnit(int aGraphics, object aUnit) => (Gdiplus.Status)GdiPlus_t.GdipSetPageUnit((IntPtr)aGraphics, Convert.ToInt32(aUnit));

	internal static Gdiplus.Status GdipSetSmoothingMode(int aGraphics, object aMode) => (Gdiplus.Status)GdiPlus_t.GdipSetSmoothingMode((IntPtr)aGraphics, Convert.ToInt32(aMode));

	internal static Gdiplus.Status GdipSetTextRenderingHint(int aGraphics, object aHint) => (Gdiplus.Status)GdiPlus_t.GdipSetTextRenderingHint((IntPtr)aGraphics, Convert.ToInt32(aHint));

	internal static Gdiplus.Status GdipTransformPath(int aPath, int aMatrix) => (Gdiplus.Status)GdiPlus_t.GdipTransformPath((IntPtr)aPath, (IntPtr)aMatrix);

	internal static Gdiplus.Status GdipTranslateMatrix(int aMatrix, float aOffsetX, float aOffsetY, Gdiplus.MatrixOrder aOrder)
		=> (Gdiplus.Status)GdiPlus_t.GdipTranslateMatrix((IntPtr)aMatrix, aOffsetX, aOffsetY, (int)aOrder);

	/// <summary>Resizes the box to its widest item; GrowOnly never makes it narrower.</summary>
	internal static void ResizeComboBox(ComboBox aComboBox, AutoSizeMode aMode)
	{
		int vWidth = 0;
		foreach (object vItem in aComboBox.Items)
		{
			vWidth = Math.Max(vWidth, TextRenderer.MeasureText(aComboBox.GetItemText(vItem), aComboBox.Font).Width);
		}
		// Room for the drop-down button and the box's borders.
		vWidth += SystemInformation.VerticalScrollBarWidth + 2 * SystemInformation.Border3DSize.Width;
		aComboBox.Width = aMode == AutoSizeMode.GrowOnly ? Math.Max(aComboBox.Width, vWidth) : vWidth;
	}

	// Fading steps the alpha by 4; 255 and 3 differ by a multiple of 4, so a fade in either
	// direction lands exactly on its bound and never wraps round a byte.
	internal const byte MinAlpha = 3;
	internal const byte MaxAlpha = 255;

	private const int cExtendedStyle = -20;
	private const int cLayeredStyle = 0x80000;
	private const uint cLayeredAlpha = 2u;
	private static readonly System.Collections.Generic.Dictionary<IntPtr, int> mExtendedStyles = new System.Collections.Generic.Dictionary<IntPtr, int>();

	/// <summary>The screen point at the middle of the control.</summary>
	internal static Point GetCenter(Control aControl)
	{
		Rectangle vBounds = aControl.Parent == null ? aControl.Bounds : aControl.Parent.RectangleToScreen(aControl.Bounds);
		return new Point(vBounds.X + vBounds.Width / 2, vBounds.Y + vBounds.Height / 2);
	}

	/// <summary>
	/// Places the form between two boxes given by their centres and sizes: weight 1 gives the
	/// first, 0 the second, 0.5 halfway.
	/// </summary>
	internal static void PlaceBetween(Point aFromCenter, Size aFromSize, Point aToCenter, Size aToSize, double aWeight, Form aForm)
	{
		int vWidth = (int)Math.Round(aToSize.Width + (aFromSize.Width - aToSize.Width) * aWeight);
		int vHeight = (int)Math.Round(aToSize.Height + (aFromSize.Height - aToSize.Height) * aWeight);
		int vX = (int)Math.Round(aToCenter.X + (aFromCenter.X - aToCenter.X) * aWeight);
		int vY = (int)Math.Round(aToCenter.Y + (aFromCenter.Y - aToCenter.Y) * aWeight);
		aForm.Bounds = new Rectangle(vX - vWidth / 2, vY - vHeight / 2, vWidth, vHeight);
	}

	/// <summary>
	/// The window's extended style as last set (Windows Forms under Mono keeps none of its own): a
	/// window starts with none.
	/// </summary>
	internal static unsafe int GetWindowLongW(WindowHandle* aWindow, int aIndex)
	{
		lock (mExtendedStyles)
		{
			int vStyle;
			return aIndex == cExtendedStyle && mExtendedStyles.TryGetValue((IntPtr)aWindow, out vStyle) ? vStyle : 0;
		}
	}

	/// <summary>
	/// Sets the extended style and gives the previous one. Dropping the layered style makes the
	/// form opaque again, as Windows does.
	/// </summary>
	internal static unsafe int SetWindowLongW(WindowHandle* aWindow, int aIndex, int aValue)
	{
		int vOld = GetWindowLongW(aWindow, aIndex);
		if (aIndex != cExtendedStyle)
		{
			return vOld;
		}
		lock (mExtendedStyles)
		{
			mExtendedStyles[(IntPtr)aWindow] = aValue;
		}
		Form vForm = Control.FromHandle((IntPtr)aWindow) as Form;
		if (vForm != null && (vOld & cLayeredStyle) != 0 && (aValue & cLayeredStyle) == 0)
		{
			vForm.Opacity = 1.0;
		}
		return vOld;
	}

	/// <summary>With the alpha flag, the layered form's opacity through Form.Opacity; the colour key is not drawn.</summary>
	internal static unsafe bool SetLayeredWindowAttributes(WindowHandle* aWindow, uint aColorKey, byte aAlpha, uint aFlags)
	{
		Form vForm = Control.FromHandle((IntPtr)aWindow) as Form;
		if (vForm == null || (GetWindowLongW(aWindow, cExtendedStyle) & cLayeredStyle) == 0)
		{
			return false;
		}
		if ((aFlags & cLayeredAlpha) != 0)
		{
			vForm.Opacity = aAlpha / 255.0;
		}
		return true;
	}

	/// <summary>
	/// The device window over the main window, on the device given (none: on no device). Its
	/// callers pass an empty text, which the window has no place for.
	/// </summary>
	internal static void ShowDeviceSelection(bc.Device_t aDevice, string aText)
	{
		Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<bc.DeviceInformation_t>().ShowDeviceInformation(GetApplication().MainWindowHandle, aDevice);
	}

	/// <summary>The photo upload list's row fonts: the photo's name in bold, its status in the list's font.</summary>
	internal static void CreatePhotoNameFont(ref clr.bhc aNameFont, bc.PhotoUploadList_t aList)
	{
		aNameFont = new clr.bhc();
		aNameFont.Reset(new System.Drawing.Font(aList.Font, System.Drawing.FontStyle.Bold));
	}

	internal static void CreatePhotoStatusFont(ref clr.bhc aStatusFont, bc.PhotoUploadList_t aList)
	{
		aStatusFont = new clr.bhc();
		aStatusFont.Reset(new System.Drawing.Font(aList.Font, System.Drawing.FontStyle.Regular));
	}

	// The layout of the owner-drawn list rows, in pixels: the margin before an item's content, the
	// width of one tree branch column (an odd width centres the dotted line on a whole pixel),
	// the gap between a separator's text and its line, and the progress bar under an item's text.
	internal const int ItemIndent = 2;
	internal const int BranchIndent = 17;
	internal const int ItemMarginWidth = ItemIndent;
	internal const int BranchIndentWidth = BranchIndent;
	internal const int SeparatorMargin = 4;
	internal const int ProgressLeftMargin = 4;
	internal const int ProgressRightMargin = 4;
	internal const int ProgressTopSpacing = 2;
	internal const int ProgressBarHeight = 8;

	/// <summary>The print pages' text drawing under the name the geocache printout gives it (DrawWrappedTextPage).</summary>
	internal static int MeasureString(Graphics aGraphics, string aText, Font aFont, int aStart)
	{
		return DrawWrappedTextPage(aGraphics, aText, aFont, aStart);
	}

	/// <summary>
	/// The saved window bounds as they fit the screens: no larger than the working area of the
	/// screen they lie most on, and moved inside it; bounds on no screen go to the primary one.
	/// </summary>
	internal static Rectangle FitBoundsToScreens(Rectangle aBounds)
	{
		Rectangle vArea = Screen.FromRectangle(aBounds).WorkingArea;
		Rectangle vBounds = aBounds;
		vBounds.Width = Math.Min(Math.Max(vBounds.Width, 1), vArea.Width);
		vBounds.Height = Math.Min(Math.Max(vBounds.Height, 1), vArea.Height);
		vBounds.X = Math.Max(vArea.Left, Math.Min(vBounds.X, vArea.Right - vBounds.Width));
		vBounds.Y = Math.Max(vArea.Top, Math.Min(vBounds.Y, vArea.Bottom - vBounds.Height));
		return vBounds;
	}

	/// <summary>The options asked to be reset go back to their defaults, saved for the restart.</summary>
	internal static void SaveApplicationOptions()
	{
		bc.ApplicationOptions_t vOptions = GetUserSettings().ApplicationOptions;
		vOptions.Reset();
		vOptions.Save();
	}

	/// <summary>Sets the rectangle (x, y, width, height in floats) from its left, top, right and bottom.</summary>
	internal static unsafe void SetRect(gdi.Rect_t* aRect, int aLeft, int aTop, int aRight, int aBottom)
	{
		*(float*)aRect = aLeft;
		*(float*)((byte*)aRect + 4) = aTop;
		*(float*)((byte*)aRect + 8) = aRight - aLeft;
		*(float*)((byte*)aRect + 12) = aBottom - aTop;
	}
}
