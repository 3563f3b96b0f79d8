internal partial class Module1 {
    /// <summary>
    /// Draws an image scaled into a rectangle through the flat GDI+ API. The RectF is read as four
    /// consecutive floats: x, y, width and height at byte offsets 0, 4, 8 and 12. The native
    /// graphics handle is the first word of the Graphics wrapper, and its second word holds the
    /// last status. A failing status is written there and also returned.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawImageInRect(
                    Gdiplus.Graphics* graphics,
                    Gdiplus.Image* image,
                    Gdiplus.RectF* rect) {
        Gdiplus.Status drawStatus;
        Gdiplus.GpImage* nativeImage;
        Gdiplus.Status result;
        float height;
        float width;
        float y;
        float x = *(float*)rect;
        y = *(float*)((nint)rect + 4);
        width = *(float*)((nint)rect + 8);
        height = *(float*)((nint)rect + 12);
        // The native image handle is the word at offset 4 of the Image wrapper. A null wrapper is
        // passed on as a null image, and GDI+ reports the resulting status.
        if (image != null) {
            nativeImage = (Gdiplus.GpImage*)*(int*)((nint)image + 4);
        } else {
            nativeImage = null;
        }
        drawStatus = GdipDrawImageRect(*(int*)graphics, nativeImage, x, y, width, height);
        // Only a failure overwrites the wrapper's stored status, so an earlier error recorded on
        // the same Graphics survives a later successful call.
        if (drawStatus != Gdiplus.Status.Ok) {
            *(int*)((nint)graphics + 4) = (int)drawStatus;
            result = drawStatus;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    /// <summary>
    /// Recomputes the shared static unitScaleFactor from unitScaleBase. The constant equals
    /// 1/4294967296 (2^-32), so a base of 2^32 gives a factor of 1.0 and a base of 2^31 gives 0.5.
    /// The factor is stale until this is called again after unitScaleBase changes.
    /// </summary>
    internal static void ScaleToUnitFactor() {
        unitScaleFactor = unitScaleBase * 2.3283064365386963E-10;
    }
    /// <summary>
    /// Writes the rectangle's far corner into the caller's point and returns that same pointer. X
    /// is left plus width and Y is top plus height, each summed in double and narrowed to float.
    /// For example, (10, 20, 30, 5) gives (40, 25).
    /// </summary>
    internal static unsafe gdi.Point_t* GetRectBottomRight(gdi.Rect_t* rect, gdi.Point_t* point) {
        *(float*)point = (float)((double)(*(float*)((nint)rect + 8))
                      + (double)(*(float*)rect));
        *(float*)((nint)point + 4) = (float)((double)(*(float*)((nint)rect + 12))
                         + (double)(*(float*)((nint)rect + 4)));
        return point;
    }
    /// <summary>
    /// Fills a rectangle through the flat GDI+ API, reading the rectangle and recording failures
    /// the same way DrawImageInRect does. The native brush handle is taken from offset 4 of the
    /// Brush wrapper, not from its first word.
    /// </summary>
    internal static unsafe Gdiplus.Status FillRectangleWithBrush(
                    Gdiplus.Graphics* graphics,
                    Gdiplus.Brush* brush,
                    Gdiplus.RectF* rect) {
        Gdiplus.Status fillStatus;
        Gdiplus.Status result;
        float height;
        float width;
        float y;
        float x = *(float*)rect;
        y = *(float*)((nint)rect + 4);
        width = *(float*)((nint)rect + 8);
        height = *(float*)((nint)rect + 12);
        fillStatus = GdipFillRectangle(
                       *(int*)graphics,
                       *(int*)((nint)brush + 4),
                       x, y, width, height);
        // A non-Ok status is stored in the Graphics wrapper's second word, so callers can check
        // either the return value or the wrapper.
        if (fillStatus != Gdiplus.Status.Ok) {
            *(int*)((nint)graphics + 4) = (int)fillStatus;
            result = fillStatus;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    /// <summary>
    /// Frees the native string format whose handle is the wrapper's first word. The wrapper must
    /// not be used afterwards.
    /// </summary>
    internal static unsafe void ReleaseStringFormat(Gdiplus.StringFormat* format) {
        GdipDeleteStringFormat(*(int*)format);
    }
    internal static unsafe void ReleasePen(Gdiplus.Pen* pen) {
        GdipDeletePen(*(int*)pen);
    }
    internal static unsafe void ReleaseFont(Gdiplus.Font* font) {
        GdipDeleteFont(*(int*)font);
    }
    /// <summary>
    /// Fills the caller's FontFamily wrapper with the font's native family handle, writing it into
    /// the wrapper's first word.
    /// </summary>
    internal static unsafe Gdiplus.Status GetFontFamily(
                    Gdiplus.Font* font,
                    Gdiplus.FontFamily* family) {
        // A null destination is rejected before any native call with status 2, which is
        // InvalidParameter in the GDI+ Status enumeration. That status is recorded on the font
        // wrapper.
        if (family == null) {
            *(int*)((nint)font + 4) = 2;
            return (Gdiplus.Status)2;
        }
        Gdiplus.Status familyStatus = GdipGetFamily(*(int*)font,
                                                (Gdiplus.GpFontFamily**)family);
        // On failure the status goes into both wrappers' status words, so the family wrapper is
        // never left with a stale Ok status.
        if (familyStatus != Gdiplus.Status.Ok) {
            *(int*)((nint)family + 4) = (int)familyStatus;
            *(int*)((nint)font + 4) = (int)familyStatus;
        }
        return familyStatus;
    }
    internal static unsafe void ReleaseFontFamily(Gdiplus.FontFamily* family) {
        GdipDeleteFontFamily(*(int*)family);
    }
    /// <summary>
    /// Restores a graphics state previously saved under the gstate token. A failing status is
    /// recorded in the wrapper's second word and returned, as the other Graphics helpers do.
    /// </summary>
    internal static unsafe Gdiplus.Status RestoreGraphicsState(
                    Gdiplus.Graphics* graphics,
                    uint gstate) {
        Gdiplus.Status restoreStatus = GdipRestoreGraphics(*(int*)graphics, gstate);
        Gdiplus.Status result;
        if (restoreStatus != Gdiplus.Status.Ok) {
            *(int*)((nint)graphics + 4) = (int)restoreStatus;
            result = restoreStatus;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    internal static unsafe void SetTimerEventHandler(win.NullCallbackTimer_t* timer, win.TimerEventIntf_t* strategy) {
        
    }
    internal static unsafe void StartTimerWithDuration(win.NullCallbackTimer_t* timer, win.Duration_t frequency) {
        
    }
    internal static unsafe void ResumeTimer(win.NullCallbackTimer_t* timer, win.Duration_t interval) {
        
    }
    internal static unsafe void StopTimer(win.NullCallbackTimer_t* timer) {
        
    }
    internal static unsafe void SetTimerDuration(win.NullCallbackTimer_t* timer, win.Duration_t frequency) {
        
    }
    internal static unsafe int GetLayerOrder(bc.PrintLayerGdb_t* layer) {
        return 1;
    }
    /// <summary>
    /// Returns the address of the timer interface embedded at byte offset 56 inside the layer. The
    /// result refers to the layer's own storage, so it is only valid while the layer is alive.
    /// </summary>
    internal static unsafe win.CallbackTimerIntf_t* GetLayerTimer(bc.PrintLayerGdb_t* layer) {
        return (win.CallbackTimerIntf_t*)((nint)layer + 56);
    }
    internal static unsafe int GetGridLayerOrder(bc.PrintLayerGrid_t* layer) {
        return 2;
    }
    internal static unsafe void DrawPageLegendAt(bc.PrintLayerPageLegend_t* layer, geo.Position_t* aPosition, App.Core.RenderContext* aSize) {
        
    }
    internal static unsafe void DrawPageLegendCircle(bc.PrintLayerPageLegend_t* layer, geo.Position_t* aPositionMap, geo.Circle_t* aViewpointCircle, App.Core.RenderContext* aSize) {
        
    }
    internal static unsafe int GetLegendPriority(bc.PrintLayerPageLegend_t* layer) {
        return 8;
    }
    internal static unsafe map.RenderPhase_t GetLegendRenderPhase(bc.PrintLayerPageLegend_t* layer) {
        return (map.RenderPhase_t)1;
    }
    /// <summary>
    /// Outlines a rectangle through the flat GDI+ API, reading the rectangle and recording failures
    /// as DrawImageInRect does. Unlike the brush in FillRectangleWithBrush, the native pen handle
    /// is the pen wrapper's first word.
    /// </summary>
    internal static unsafe Gdiplus.Status DrawRectangleWithPen(
                    Gdiplus.Graphics* graphics,
                    Gdiplus.Pen* pen,
                    Gdiplus.RectF* rect) {
        Gdiplus.Status drawStatus;
        Gdiplus.Status result;
        float height;
        float width;
        float y;
        float x = *(float*)rect;
        y = *(float*)((nint)rect + 4);
        width = *(float*)((nint)rect + 8);
        height = *(float*)((nint)rect + 12);
        drawStatus = GdipDrawRectangle(
                       *(int*)graphics,
                       *(int*)pen,
                       x, y, width, height);
        if (drawStatus != Gdiplus.Status.Ok) {
            *(int*)((nint)graphics + 4) = (int)drawStatus;
            result = drawStatus;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    /// <summary>
    /// Outlines a rectangle in black with a pen whose width is 1/DpiX. At 96 dpi that is about
    /// 0.0104, which stays thin whatever page unit is in effect on the Graphics.
    /// </summary>
    internal static void DrawFrameRectangle(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aRect) {
        System.Drawing.Pen framePen = null;
        System.Drawing.Pen createdPen = new System.Drawing.Pen(
                                      System.Drawing.Color.Black,
                                      (float)(1.0 / aGraphics.DpiX));
        bool completed = false;
        try {
            framePen = createdPen;
            aGraphics.DrawRectangle(
                framePen, aRect.X,
                aRect.Y,
                aRect.Width,
                aRect.Height);
            completed = true;
        } finally {
            // If DrawRectangle throws, the pen is disposed here and the exception propagates, so
            // the dispose after the block only runs on the normal path.
            if (!completed) {
                ((System.IDisposable)framePen).Dispose();
            }
        }
        ((System.IDisposable)framePen).Dispose();
    }
    /// <summary>
    /// Copies the part of the rendered map bitmap that belongs to one page into the page's map
    /// rectangle, then frames that rectangle. MapPortionRect is converted to source pixels by
    /// multiplying it by the bitmap's resolution, which treats it as being in inches.
    /// </summary>
    internal static void DrawMapPage(
                    System.Drawing.Graphics aGraphics,
                    System.Drawing.Bitmap aMapImage,
                    bc.PrintMapLayout_t.MapPage_t aMapPage) {
        System.Drawing.RectangleF frameRect;
        System.Drawing.RectangleF targetRect;
        System.Drawing.RectangleF sourceRect;
        double horizontalResolutionX;
        double verticalResolutionY;
        double horizontalResolutionWidth;
        double verticalResolutionHeight;
        System.Drawing.RectangleF portionForX;
        System.Drawing.RectangleF portionForY;
        System.Drawing.RectangleF portionForWidth;
        System.Drawing.RectangleF portionForHeight = aMapPage.MapPortionRect;
        portionForWidth = aMapPage.MapPortionRect;
        portionForY = aMapPage.MapPortionRect;
        portionForX = aMapPage.MapPortionRect;
        verticalResolutionHeight = aMapImage.VerticalResolution;
        horizontalResolutionWidth = aMapImage.HorizontalResolution;
        verticalResolutionY = aMapImage.VerticalResolution;
        horizontalResolutionX = aMapImage.HorizontalResolution;
        // X and width use the horizontal resolution, while Y and height use the vertical one. For
        // example, a portion of (1.5, 2, 4, 3) on a 300 dpi bitmap becomes the pixel rectangle
        // (450, 600, 1200, 900).
        sourceRect = new System.Drawing.RectangleF(
                    (float)(portionForX.X * horizontalResolutionX),
                    (float)(portionForY.Y * verticalResolutionY),
                    (float)(portionForWidth.Width * horizontalResolutionWidth),
                    (float)(portionForHeight.Height * verticalResolutionHeight));
        targetRect = aMapPage.MapRect;
        // The source rectangle is given in pixels, while the target MapRect is in the Graphics'
        // current page units. DrawImage stretches one onto the other.
        aGraphics.DrawImage(
            aMapImage, targetRect, sourceRect,
            System.Drawing.GraphicsUnit.Pixel);
        // The frame is drawn after the image so its outline lies on top of the map edges.
        frameRect = aMapPage.MapRect;
        DrawFrameRectangle(aGraphics, frameRect);
    }
    /// <summary>
    /// Writes a managed RectangleF into the native rectangle layout: x, y, width and height as
    /// floats at offsets 0, 4, 8 and 12. It returns the same pointer so calls can be chained.
    /// </summary>
    internal static unsafe gdi.Rect_t* CopyRectangleToNative(gdi.Rect_t* result, System.Drawing.RectangleF aRectangle) {
        float height;
        float width;
        float y;
        float x = aRectangle.X;
        y = aRectangle.Y;
        width = aRectangle.Width;
        height = aRectangle.Height;
        *(float*)result = x;
        *(float*)((nint)result + 4) = y;
        *(float*)((nint)result + 8) = width;
        *(float*)((nint)result + 12) = height;
        return result;
    }
    /// <summary>
    /// Returns the pixel width that TextRenderer gives for the control's current text and font. It
    /// includes no padding beyond what MeasureText itself adds.
    /// </summary>
    internal static int MeasureTextWidth(System.Windows.Forms.Control aControl) {
        double width;
        System.Drawing.Size textSize = System.Windows.Forms.TextRenderer.MeasureText(
                                          aControl.Text,
                                          aControl.Font);
        width = (double)textSize.Width;
        return (int)System.Math.Ceiling(width);
    }
    /// <summary>
    /// Sets the margin box range to run from aMinimumValue up to a fixed 2.0, shown with two
    /// decimal places. If the box enforces its range, a value above 2 can no longer be held.
    /// </summary>
    internal static void ConfigureMarginBox(
                    bc.NumericTextBox_t aMarginControl,
                    float aMinimumValue) {
        decimal maximum;
        decimal minimum = new decimal(aMinimumValue);
        aMarginControl.Minimum = minimum;
        maximum = new decimal(2.0);
        aMarginControl.Maximum = maximum;
        aMarginControl.DecimalPlaces = 2;
    }
    /// <summary>
    /// Multiplies the box's value, minimum and maximum by one factor, for example when the margin
    /// unit is switched. With a factor of 2, a value of 0.5 in [0.1, 2] becomes 1.0 in [0.2, 4].
    /// </summary>
    internal static void ScaleMarginValues(
                    bc.NumericTextBox_t aMarginControl,
                    double aAdjustmentFactor) {
        decimal newValue;
        decimal newMaximum;
        decimal newMinimum;
        double scaledMinimum;
        double scaledMaximum;
        double scaledValue = decimal.ToDouble(aMarginControl.Value) * aAdjustmentFactor;
        scaledMinimum = decimal.ToDouble(aMarginControl.Minimum) * aAdjustmentFactor;
        scaledMaximum = decimal.ToDouble(aMarginControl.Maximum) * aAdjustmentFactor;
        // The bounds are replaced before the value, so that the scaled value is checked against
        // the scaled range rather than the old one.
        newMinimum = new decimal(scaledMinimum);
        aMarginControl.Minimum = newMinimum;
        newMaximum = new decimal(scaledMaximum);
        aMarginControl.Maximum = newMaximum;
        newValue = new decimal(scaledValue);
        aMarginControl.Value = newValue;
    }
    /// <summary>
    /// Converts the box's margin to hundredths of an inch, rounded up, which is the unit
    /// System.Drawing.Printing.Margins uses. Inches are multiplied by 100, so 0.5 gives 50.
    /// Otherwise the value is scaled by 3.937, the hundredths of an inch in a millimetre, so 10
    /// gives ceil(39.37) = 40.
    /// </summary>
    internal static int GetMarginDisplayValue(
                    bc.NumericTextBox_t aMarginControl,
                    [System.Runtime.InteropServices.MarshalAs(
                        System.Runtime.InteropServices.UnmanagedType.U1)]
                    bool aMarginInInches) {
        double margin = decimal.ToDouble(aMarginControl.Value);
        if (aMarginInInches)
            margin = margin * 100.0;
        else
            margin = margin * 3.9370000000000003;
        return (int)System.Math.Ceiling(margin);
    }
    /// <summary>
    /// Widens the left and right margins equally so that a print area wider than aSizeLimit shrinks
    /// to about that limit and stays centred. A limit of zero or less disables this. For example,
    /// width 901 with limit 800 adds ceil(50.5) = 51 to each side, so the area ends up one unit
    /// narrower than the limit.
    /// </summary>
    internal static void CenterMarginsHorizontally(System.Drawing.Printing.Margins aMargins, int aPrintAreaWidth, int aSizeLimit) {
        if (aSizeLimit > 0 && aPrintAreaWidth > aSizeLimit) {
            int extra = (int)System.Math.Ceiling(
                           (double)(aPrintAreaWidth - aSizeLimit) * 0.5);
            aMargins.Left = aMargins.Left + extra;
            aMargins.Right = aMargins.Right + extra;
        }
    }
    /// <summary>
    /// Does the same as CenterMarginsHorizontally, but on the top and bottom margins using the
    /// print area height.
    /// </summary>
    internal static void CenterMarginsVertically(System.Drawing.Printing.Margins aMargins, int aPrintAreaHeight, int aSizeLimit) {
        if (aSizeLimit > 0 && aPrintAreaHeight > aSizeLimit) {
            int extra = (int)System.Math.Ceiling(
                           (double)(aPrintAreaHeight - aSizeLimit) * 0.5);
            aMargins.Top = aMargins.Top + extra;
            aMargins.Bottom = aMargins.Bottom + extra;
        }
    }
    /// <summary>
    /// Assignment for the point cell. The copy goes through CopyPointBuffer, so the target receives
    /// its own newly allocated point rather than sharing the source's.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.Core.PointCell* AssignFrom(App.Core.PointCell* cell, App.Core.PointCell* aOther) {
        CopyPointBuffer((App.Core.NativeCell*)cell, (App.Core.NativeCell*)aOther);
        return cell;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.Core.NativeCell* CopyPointBuffer(App.Core.NativeCell* cell, App.Core.NativeCell* aOther) {
        int hasSource;
        if (*(int*)aOther == 0) {
            hasSource = 0;
        } else {
            hasSource = 1;
        }
        gdi.Point_t* point;
        gdi.Point_t* copy;
        if ((byte)hasSource != 0) {
            // Allocates eight bytes for the point: two floats, x at offset 0 and y at offset 4.
            point = (gdi.Point_t*)@new(8u);
            bool completed = false;
            gdi.Point_t* created;
            try {
                if (point != null) {
                    gdi.Point_t* source = (gdi.Point_t*)*(int*)aOther;
                    *(float*)point = *(float*)source;
                    *(float*)((nint)point + 4) = *(float*)((nint)source + 4);
                    created = point;
                } else {
                    created = null;
                }
                completed = true;
            } finally {
                // If copying throws, the new block is freed before the exception leaves the
                // method, so no half-built point is leaked.
                if (!completed) {
                    delete((void*)point);
                }
            }
            copy = created;
        } else {
            copy = null;
        }
        *(int*)cell = (int)copy;
        return cell;
    }
    /// <summary>
    /// Assignment for a buffer handle. All the copying is done by CopyBuffer on the underlying
    /// storage.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.Core.BufferHandle* AssignBuffer(App.Core.BufferHandle* buffer, App.Core.BufferHandle* aOther) {
        CopyBuffer((App.Core.BufferStorage*)buffer, (App.Core.BufferStorage*)aOther);
        return buffer;
    }
    /// <summary>
    /// Styles a tool-strip button to show its image above its text, at the image's natural size.
    /// Pure white pixels in the image are rendered transparent against the ButtonHighlight
    /// background.
    /// </summary>
    internal static void ConfigureImageButton(
                    System.Windows.Forms.ToolStripButton aButton,
                    string aImageKey) {
        aButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        System.Drawing.Color transparentColor;
        System.Drawing.Color backColor = System.Drawing.SystemColors.ButtonHighlight;
        aButton.BackColor = backColor;
        aButton.ImageKey = aImageKey;
        aButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
        aButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        transparentColor = System.Drawing.Color.White;
        aButton.ImageTransparentColor = transparentColor;
        aButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    }
    /// <summary>
    /// Frees the native graphics object whose handle is the wrapper's first word.
    /// </summary>
    internal static unsafe void ReleaseGraphics(Gdiplus.Graphics* graphics) {
        GdipDeleteGraphics(*(int*)graphics);
    }
    /// <summary>
    /// Returns the largest size with the given width-to-height ratio that fits inside aBaseSize.
    /// The shorter side is tried first, and the result is clamped by the other side if it would
    /// overflow. For example, base 200x100 with ratio 1.5 gives 150x100, while ratio 3 gives 300
    /// wide, which is clamped to 200x66.7.
    /// </summary>
    internal static System.Drawing.SizeF FitSizeToRatio(System.Drawing.SizeF aBaseSize, float aWidthToHeightRatio) {
        float width;
        float height;
        System.Drawing.SizeF fitted;
        double baseHeight = aBaseSize.Height;
        if (baseHeight < aBaseSize.Width) {
            height = aBaseSize.Height;
            width = (float)((double)height * (double)aWidthToHeightRatio);
            if ((double)width > (double)aBaseSize.Width) {
                width = aBaseSize.Width;
                height = (float)((double)width / (double)aWidthToHeightRatio);
            }
        } else {
            width = aBaseSize.Width;
            height = (float)((double)width / (double)aWidthToHeightRatio);
            if ((double)height > (double)aBaseSize.Height) {
                height = aBaseSize.Height;
                width = (float)((double)height * (double)aWidthToHeightRatio);
            }
        }
        fitted = new System.Drawing.SizeF(width, height);
        return fitted;
    }
    /// <summary>
    /// Returns true when both checks pass. Otherwise it shows the first failing check's message in
    /// an error box and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ValidateAndReport() {
        string caption;
        string message = null;
        caption = null;
        message = string.Empty;
        caption = string.Empty;
        // The second check only runs if the first passes, so the message and caption come from
        // whichever check failed first.
        if (ValidatePrerequisites(ref message, ref caption) && ValidateConfiguration(ref message, ref caption))
            return true;
        // Literal backslash-n sequences in the message text are turned into real line breaks
        // before the message is shown.
        System.Windows.Forms.MessageBox.Show(
            (System.Windows.Forms.IWin32Window)
                GetApplication().MainWindowHandle,
            message.Replace("\\n", "\n"),
            caption,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Hand);
        return false;
    }
    /// <summary>
    /// Draws as much of aText from aStartIndex as fits in the clip area, breaking at word or line
    /// boundaries. It returns the index at which the next call should continue, or -1 when
    /// everything was drawn. It also moves the origin down by the drawn height, so repeated calls
    /// on the same Graphics stack their output.
    /// </summary>
    internal static int DrawWrappedTextPage(
                    System.Drawing.Graphics aGraphics,
                    string aText,
                    System.Drawing.Font aFont,
                    int aStartIndex) {
        string pageText = aText.Substring(aStartIndex);
        string fittingText;
        int breakIndex;
        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        // LineLimit makes MeasureString count only characters on lines that fit entirely, so a
        // partly visible last line is not reported as fitted.
        format.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
        int nextIndex;
        int charactersFitted;
        int lastNewline;
        int lastSpace;
        string trimCharacters;
        System.Drawing.RectangleF textRect;
        System.Drawing.SizeF layoutSize;
        System.Drawing.SizeF textSize;
        int linesFilled;
        System.Drawing.RectangleF clipBounds = aGraphics.ClipBounds;
        // The layout size is taken from the clip's right and bottom edges, measured from origin
        // zero rather than from the clip's own position.
        layoutSize = new System.Drawing.SizeF(
                    clipBounds.Right,
                    clipBounds.Bottom);
        format.Alignment = System.Drawing.StringAlignment.Near;
        textSize = aGraphics.MeasureString(
                    pageText,
                    aFont,
                    layoutSize,
                    format,
                    out charactersFitted,
                    out linesFilled);
        textRect = new System.Drawing.RectangleF(
                    0, 0,
                    textSize.Width,
                    textSize.Height);
        // When text remains, the cut is moved back to the last space or newline inside the fitted
        // part. For example, fitting 9 characters of "abc def ghi" finds the last space at index
        // 7, so the cut is at 8 and "abc def" is drawn. The next call starts at aStartIndex + 8.
        if (charactersFitted < pageText.Length) {
            fittingText = pageText.Substring(0, charactersFitted);
            // With no space or newline to break at, the next start is simply after the fitted
            // characters. The remaining text is drawn unchanged, and the rectangle and LineLimit
            // clip it.
            if (!fittingText.Contains(" ") && !fittingText.Contains("\n")) {
                nextIndex = charactersFitted + aStartIndex;
            } else {
                lastSpace = fittingText.LastIndexOf(" ") + 1;
                lastNewline = fittingText.LastIndexOf("\n") + 1;
                breakIndex = lastSpace;
                int chosenBreak;
                // Of the two break positions, the later one is used, with a tie going to the
                // space.
                if (lastNewline <= lastSpace) {
                    chosenBreak = breakIndex;
                } else {
                    chosenBreak = lastNewline;
                }
                breakIndex = chosenBreak;
                pageText = fittingText.Substring(0, breakIndex);
                trimCharacters = "\n ";
                // Trailing spaces and newlines are dropped only from the drawn text. The next
                // start index still skips past them.
                pageText = pageText.TrimEnd(trimCharacters.ToCharArray());
                nextIndex = breakIndex + aStartIndex;
            }
        } else {
            nextIndex = -1;
        }
        aGraphics.DrawString(
            pageText, aFont,
            System.Drawing.Brushes.Black, textRect,
            format);
        // Shifting the transform by the drawn height places any later drawing on this Graphics
        // below this block.
        aGraphics.TranslateTransform(0, textRect.Height);
        return nextIndex;
    }
    /// <summary>
    /// Returns a size with the requested height whose width keeps the image's physical aspect
    /// ratio. The ratio is computed in inches from each axis's own resolution, so images with
    /// different horizontal and vertical dpi stay undistorted. For example, 300x600 pixels at 100
    /// dpi is 3x6 inches, and a new height of 2 gives a width of 1.
    /// </summary>
    internal static System.Drawing.SizeF ComputeImageSizeForHeight(float aNewHeight, System.Drawing.Image aImage) {
        System.Drawing.SizeF newSize;
        float widthInInches;
        double pixelWidth;
        float heightInInches;
        double pixelHeight = (double)aImage.Height;
        heightInInches = (float)(pixelHeight / (double)aImage.VerticalResolution);
        pixelWidth = (double)aImage.Width;
        widthInInches = (float)(pixelWidth / (double)aImage.HorizontalResolution);
        newSize = new System.Drawing.SizeF(
                    (float)((double)(float)((double)aNewHeight / (double)heightInInches)
                            * (double)widthInInches),
                    aNewHeight);
        return newSize;
    }
    /// <summary>
    /// Measures both strings in the same font and returns the size of the wider one. Only the
    /// widths are compared, and on a tie the first string's size is returned.
    /// </summary>
    internal static System.Drawing.SizeF MeasureLargerString(
                    System.Drawing.Graphics aGraphics,
                    System.Drawing.Font aFont,
                    string aFirstString,
                    string aSecondString) {
        double secondWidth;
        System.Drawing.SizeF secondSize;
        System.Drawing.SizeF firstSize = aGraphics.MeasureString(aFirstString, aFont);
        secondSize = aGraphics.MeasureString(aSecondString, aFont);
        secondWidth = (double)secondSize.Width;
        System.Drawing.SizeF larger;
        if (secondWidth > (double)firstSize.Width)
            larger = secondSize;
        else
            larger = firstSize;
        return larger;
    }
    /// <summary>
    /// Frees the memory block whose address is the storage's first word.
    /// </summary>
    internal static unsafe void FreeStorage(Standard.TreeStorage* storage) {
        delete(*(int*)storage);
    }
    internal static unsafe void FreeNodeStorage(Standard.SetStorage* storage) {
        delete(*(int*)storage);
    }
    /// <summary>
    /// Sets up an empty tree: the head pointer and the word at offset 4 are cleared, then the head
    /// is replaced by the node CreateTreeHead returns. The word at offset 4 stays zero.
    /// </summary>
    internal static unsafe Standard.TreeContainer* InitializeTreeContainer(
                    Standard.TreeContainer* tree,
                    Standard.TreeComparer* _Parg,
                    Standard.TreeAllocator* _Al) {
        *(int*)tree = 0;
        *(int*)((nint)tree + 4) = 0;
        *(int*)tree = (int)CreateTreeHead((Standard.TreeNodeAllocator*)tree);
        return tree;
    }
    internal static unsafe void FreeTreeNode(Standard.TreeNodeAllocator* allocator, Standard.TreeNode* _Pnode) {
        delete((void*)_Pnode);
    }
    internal static unsafe void FreeSetNode(Standard.SetNodeAllocator* allocator, Standard.SetNode* _Pnode) {
        delete((void*)_Pnode);
    }
    /// <summary>
    /// Frees every node reachable from _Rootnode. It recurses into the child at offset 8 and walks
    /// iteratively along the child at offset 0, deleting each node after its child links have been
    /// read. It stops at any node whose byte at offset 13 is nonzero, and such nodes are never
    /// deleted here. Recursion depth follows the chain of offset-8 links.
    /// </summary>
    internal static unsafe void FreeTreeNodes(Standard.TreeContainer* tree, Standard.TreeNode* _Rootnode) {
        Standard.TreeNode* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0) {
            do {
                FreeTreeNodes(tree, (Standard.TreeNode*)*(int*)((nint)node + 8));
                node = (Standard.TreeNode*)*(int*)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 13) == 0);
        }
    }
    /// <summary>
    /// Same traversal as FreeTreeNodes, applied to set nodes: recurse into the offset-8 child,
    /// continue along offset 0, and stop at nodes flagged at offset 13.
    /// </summary>
    internal static unsafe void FreeSetNodes(Standard.SetContainer* set, Standard.SetNode* _Rootnode) {
        Standard.SetNode* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0) {
            do {
                FreeSetNodes(set, (Standard.SetNode*)*(int*)((nint)node + 8));
                node = (Standard.SetNode*)*(int*)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 13) == 0);
        }
    }
    /// <summary>
    /// Allocates uninitialised space for _Count nodes of 24 bytes each. A count of zero returns
    /// null without error.
    /// </summary>
    internal static unsafe Standard.TreeNode* AllocateNodes24(uint _Count, Standard.TreeNode* nodeType) {
        void* nodes = null;
        int failed;
        if (_Count != 0) {
            // 178956970 is the largest count whose byte size, count times 24, still fits in 32
            // bits. A larger count, or a failed allocation, ends in RaiseOutOfMemory instead of
            // returning a short block.
            if (178956970 < _Count)
                failed = 1;
            else {
                nodes = @new(_Count * 0x18u);
                if (nodes == null)
                    failed = 1;
                else
                    failed = 0;
            }
        } else
            failed = 0;
        if ((byte)failed == 0)
            return (Standard.TreeNode*)nodes;
        RaiseOutOfMemory();
        return null;
    }
    /// <summary>
    /// Reports a product as locked when the byte at offset 354 is nonzero, or both bytes at 360 and
    /// 368 are nonzero, or both bytes at 376 and 384 are nonzero. In every other combination it
    /// returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsProductLocked(tdb.Product_t* aProduct) {
        bool locked;
        if (*(byte*)((nint)aProduct + 354) == 0
            && (*(byte*)((nint)aProduct + 360) == 0 || *(byte*)((nint)aProduct + 368) == 0)
            && (*(byte*)((nint)aProduct + 384) == 0 || *(byte*)((nint)aProduct + 376) == 0)) {
            locked = false;
        } else {
            locked = true;
        }
        return locked;
    }
    internal static unsafe Standard.IntTarget* CopyIntValue(Standard.IntSource* from, Standard.IntTarget* to) {
        *(int*)to = *(int*)from;
        return to;
    }
    /// <summary>
    /// Returns the straight-line distance between two points, with both coordinate differences
    /// taken in float before squaring in double. For example, (0,0) and (3,4) give 5.
    /// </summary>
    internal static unsafe double ComputePointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB) {
        double deltaX = (double)System.Math.Abs(
                                 *(float*)aPointA - *(float*)aPointB);
        double deltaXCopy = deltaX;
        double deltaY = (double)System.Math.Abs(
                                  *(float*)((nint)aPointA + 4) - *(float*)((nint)aPointB + 4));
        return System.Math.Sqrt((deltaY * deltaY)
                                + (deltaXCopy * deltaXCopy));
    }
    /// <summary>
    /// Frees the two cached blocks at offsets 164 and 168 and zeroes both pointers, so a repeated
    /// call or a later owner does not free them twice.
    /// </summary>
    internal static unsafe void ReleaseCachedBuffers(plt.PlotBufferSet* buffers) {
        delete(*(int*)((nint)buffers + 164));
        *(int*)((nint)buffers + 164) = 0;
        delete(*(int*)((nint)buffers + 168));
        *(int*)((nint)buffers + 168) = 0;
    }
    internal static unsafe Standard.Point2D* GetBufferView(App.Core.BufferHandle* buffer) {
        return GetBufferData((App.Core.BufferStorage*)buffer);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasBuffer(App.Core.BufferHandle* buffer) {
        int hasData;
        if (*(int*)buffer == 0) {
            hasData = 0;
        } else {
            hasData = 1;
        }
        return (byte)hasData != 0;
    }
    /// <summary>
    /// Frees the four blocks at offsets 32 to 44 and zeroes each pointer, then sets the word at
    /// offset 144 to 2.
    /// </summary>
    internal static unsafe void ResetBuffers(plt.PlotBufferSet* buffers) {
        delete(*(int*)((nint)buffers + 32));
        *(int*)((nint)buffers + 32) = 0;
        delete(*(int*)((nint)buffers + 36));
        *(int*)((nint)buffers + 36) = 0;
        delete(*(int*)((nint)buffers + 40));
        *(int*)((nint)buffers + 40) = 0;
        delete(*(int*)((nint)buffers + 44));
        *(int*)((nint)buffers + 44) = 0;
        *(int*)((nint)buffers + 144) = 2;
    }
    /// <summary>
    /// Assigns one buffer storage to another. Self-assignment is skipped, so the storage is never
    /// freed before it has been copied from.
    /// </summary>
    internal static unsafe App.Core.BufferStorage* AssignBufferFrom(App.Core.BufferStorage* target, App.Core.BufferStorage* aRhs) {
        if ((nint)target != (nint)aRhs) {
            uint sourceData = *(uint*)aRhs;
            int hasSource;
            if (sourceData == 0)
                hasSource = 0;
            else
                hasSource = 1;
            // A non-empty source is copied by CopyBufferFrom. An empty one frees the target's
            // block and leaves the target empty too.
            if ((byte)hasSource != 0)
                CopyBufferFrom(target, sourceData);
            else {
                delete(*(int*)target);
                *(int*)target = 0;
            }
        }
        return target;
    }
    /// <summary>
    /// Returns 1 when (x, y) lies inside the rectangle and 0 otherwise. Left and top edges count as
    /// inside, while right and bottom edges do not. For example, with rect (0, 0, 10, 5), x = 10 or
    /// y = 5 falls outside.
    /// </summary>
    internal static unsafe int IsPointInRect(Gdiplus.RectF* rect, float x, float y) {
        int inside;
        float top;
        float left = *(float*)rect;
        if ((double)x >= (double)left) {
            if ((double)x < (double)(float)((double)(*(float*)((nint)rect + 8))
                                            + (double)left)) {
                top = *(float*)((nint)rect + 4);
                if ((double)y >= (double)top) {
                    if ((double)y < (double)(float)((double)(*(float*)((nint)rect + 12))
                                             + (double)top))
                        inside = 1;
                    else
                        inside = 0;
                } else
                    inside = 0;
            } else
                inside = 0;
        } else
            inside = 0;
        return inside;
    }
    /// <summary>
    /// Writes into color the same RGB as aColor with the top byte replaced by aAlpha, giving the
    /// layout alpha&lt;&lt;24 | r&lt;&lt;16 | g&lt;&lt;8 | b. For example, 0x00112233 with alpha
    /// 0x80 becomes 0x80112233. Reading the source into a local first lets color and aColor be the
    /// same pointer.
    /// </summary>
    internal static unsafe gdi.Color_t* WithAlpha(gdi.Color_t* color, gdi.Color_t* aColor, byte aAlpha) {
        uint source = *(uint*)aColor;
        *(int*)color = (((((byte)(source >> 16)) | aAlpha << 8) << 8)
                       | ((byte)(source >> 8))) << 8 | (byte)source;
        return color;
    }
    internal static bc.ProfileController_t GetProfileController() {
        return bc.ProfileController_t.Instance;
    }
    internal static unsafe void ClearTrackVector(Standard.TrackList2* list) {
        ClearTrackContainer(list);
    }
    /// <summary>
    /// Appends a copy of *_Val to a vector laid out as begin, end and capacity-end at offsets 0, 4
    /// and 8, with 4-byte elements. The end pointer advances by one element after the copy is
    /// constructed.
    /// </summary>
    internal static unsafe void InsertTrackIterator(Standard.TrackList2* list, gdb.trk_iterator* _Val) {
        gdb.trk_iterator* appendSlot;
        gdb.trk_iterator* insertSlot;
        uint end = *(uint*)((nint)list + 4);
        int isInside;
        // _Val may point into this vector's own elements. Growing the storage could then move the
        // value it refers to.
        if (!((nuint)(nint)_Val >= end
              || (uint)*(int*)list > (nuint)(nint)_Val))
            isInside = 1;
        else
            isInside = 0;
        if ((byte)isInside != 0) {
            // So its element index is saved and the source address is rebuilt from the possibly
            // new begin pointer after the reserve. For example, _Val at begin+8 is index 2.
            nint index = (nint)_Val - *(int*)list >> 2;
            // The vector is full when end equals capacity-end, and only then is room for one more
            // element reserved.
            if ((int)end == *(int*)((nint)list + 8))
                ReserveTrackCapacity(list, 1);
            gdb.trk_iterator* pendingSlot;
            gdb.trk_iterator* source = (gdb.trk_iterator*)
                                      (index * 4 + *(int*)list);
            insertSlot = (gdb.trk_iterator*)*(int*)((nint)list + 4);
            pendingSlot = insertSlot;
            bool completed = false;
            try {
                if (insertSlot != null) {
                    ConstructTrackIterator(insertSlot, source);
                }
                completed = true;
            } finally {
                if (!completed) {
                    delete((void*)pendingSlot, (void*)insertSlot);
                }
            }
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
        } else {
            // A _Val outside the vector is unaffected by reallocation and is copied directly.
            if ((int)end == *(int*)((nint)list + 8))
                ReserveTrackCapacity(list, 1);
            appendSlot = (gdb.trk_iterator*)*(int*)((nint)list + 4);
            gdb.trk_iterator* pendingSlot = appendSlot;
            bool completed = false;
            try {
                if (appendSlot != null) {
                    ConstructTrackIterator(appendSlot, _Val);
                }
                completed = true;
            } finally {
                if (!completed) {
                    delete((void*)pendingSlot, (void*)appendSlot);
                }
            }
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
        }
    }
    /// <summary>
    /// Empties the route vector and releases its storage through ClearRouteContainer.
    /// </summary>
    internal static unsafe void ClearRouteVector(Standard.RouteList2* list) {
        ClearRouteContainer(list);
    }
    /// <summary>
    /// Same append logic as InsertTrackIterator, for route iterators. The index of an element
    /// inside the vector is saved before growing, so that a self-referencing value is still read
    /// correctly.
    /// </summary>
    internal static unsafe void InsertRouteIterator(Standard.RouteList2* list, gdb.rte_iterator* _Val) {
        gdb.rte_iterator* appendSlot;
        gdb.rte_iterator* insertSlot;
        uint end = *(uint*)((nint)list + 4);
        int isInside;
        if (!((nuint)(nint)_Val >= end
              || (uint)*(int*)list > (nuint)(nint)_Val))
            isInside = 1;
        else
            isInside = 0;
        if ((byte)isInside != 0) {
            nint index = (nint)_Val - *(int*)list >> 2;
            if ((int)end == *(int*)((nint)list + 8))
                ReserveRouteCapacity(list, 1);
            gdb.rte_iterator* pendingSlot;
            gdb.rte_iterator* source = (gdb.rte_iterator*)
                                      (index * 4 + *(int*)list);
            insertSlot = (gdb.rte_iterator*)*(int*)((nint)list + 4);
            pendingSlot = insertSlot;
            bool completed = false;
            try {
                if (insertSlot != null) {
                    ConstructRouteIterator(insertSlot, source);
                }
                completed = true;
            } finally {
                if (!completed) {
                    delete((void*)pendingSlot, (void*)insertSlot);
                }
            }
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
        } else {
            if ((int)end == *(int*)((nint)list + 8))
                ReserveRouteCapacity(list, 1);
            appendSlot = (gdb.rte_iterator*)*(int*)((nint)list + 4);
            gdb.rte_iterator* pendingSlot = appendSlot;
            bool completed = false;
            try {
                if (appendSlot != null) {
                    ConstructRouteIterator(appendSlot, _Val);
                }
                completed = true;
            } finally {
                if (!completed) {
                    delete((void*)pendingSlot, (void*)appendSlot);
                }
            }
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
        }
    }
    /// <summary>
    /// Tears down a non-empty track vector in order. The container base is released, each element
    /// is destroyed, the block is freed, and then all three pointers are zeroed. Because of that
    /// last step, a second call or a later InsertTrackIterator sees an empty vector.
    /// </summary>
    internal static unsafe void ClearTrackContainer(Standard.TrackList2* list) {
        if (*(int*)list != 0) {
            ReleaseContainerBase((Standard._Container_base0*)list);
            DestroyTrackRange(list, (gdb.trk_iterator*)*(int*)list, (gdb.trk_iterator*)*(int*)((nint)list + 4));
            delete(*(int*)list);
            *(int*)list = 0;
            *(int*)((nint)list + 4) = 0;
            *(int*)((nint)list + 8) = 0;
        }
    }
    /// <summary>
    /// Same teardown as ClearTrackContainer for the route vector. A vector whose begin pointer is
    /// zero is left untouched.
    /// </summary>
    internal static unsafe void ClearRouteContainer(Standard.RouteList2* list) {
        if (*(int*)list != 0) {
            ReleaseContainerBase((Standard._Container_base0*)list);
            DestroyRouteRange(list, (gdb.rte_iterator*)*(int*)list, (gdb.rte_iterator*)*(int*)((nint)list + 4));
            delete(*(int*)list);
            *(int*)list = 0;
            *(int*)((nint)list + 4) = 0;
            *(int*)((nint)list + 8) = 0;
        }
    }
    /// <summary>
    /// Runs the iterator destructor on each 4-byte slot from _First up to, but not including,
    /// _Last. An empty range does nothing.
    /// </summary>
    internal static unsafe void DestroyTrackRange(Standard.TrackList2* list, gdb.trk_iterator* _First, gdb.trk_iterator* _Last) {
        gdb.trk_iterator* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                DestroyTrackIterator(current);
                current = (gdb.trk_iterator*)((nint)current + 4);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// Runs the route iterator destructor on each 4-byte slot in the half-open range [_First,
    /// _Last).
    /// </summary>
    internal static unsafe void DestroyRouteRange(Standard.RouteList2* list, gdb.rte_iterator* _First, gdb.rte_iterator* _Last) {
        gdb.rte_iterator* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                DestroyRouteIterator(current);
                current = (gdb.rte_iterator*)((nint)current + 4);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// Draws one legend row: an optional square colour swatch followed by the text, vertically
    /// centred in the area. A transparent aColorBox skips the swatch and places the text at the
    /// left edge.
    /// </summary>
    internal static void DrawColorLegendItem(
                    System.Drawing.Graphics aGraphics,
                    System.Drawing.Rectangle aDrawingArea,
                    System.Drawing.Color aColorBox,
                    string aText,
                    System.Drawing.Color aTextColor,
                    System.Drawing.Font aFont) {
        NativeInterop.GdiStringFormatHandle format;
        int boxSize;
        NativeInterop.GdiBrushHandle textBrush;
        NativeInterop.GdiBrushHandle boxBrush = null;
        format = null;
        textBrush = null;
        // A 2-pixel left inset is applied first. For example, an area with X 10, width 100 and
        // height 20 becomes X 12, width 98.
        aDrawingArea.X = aDrawingArea.X + 2;
        aDrawingArea.Width = aDrawingArea.Width - 2;
        System.Drawing.PointF textOrigin;
        System.Drawing.Point textPoint;
        int halfHeight;
        NativeInterop.GdiBrushHandle createdTextBrush;
        NativeInterop.GdiStringFormatHandle createdFormat;
        NativeInterop.GdiBrushHandle createdBoxBrush;
        System.Drawing.Rectangle boxRect;
        System.Drawing.Color transparent = System.Drawing.Color.Transparent;
        if (aColorBox != transparent) {
            // The swatch is a square 4 pixels shorter than the row and moved down 2, so it sits
            // centred vertically. In the example it is 16x16.
            boxSize = aDrawingArea.Height - 4;
            boxRect = aDrawingArea;
            boxRect.Y = boxRect.Y + 2;
            boxRect.Height = boxSize;
            boxRect.Width = boxSize;
            createdBoxBrush = new NativeInterop.GdiBrushHandle(new System.Drawing.SolidBrush(aColorBox));
            bool boxDrawn = false;
            try {
                boxBrush = createdBoxBrush;
                aGraphics.FillRectangle(
                    (System.Drawing.Brush)boxBrush.Get(), boxRect);
                // The text area then starts 2 pixels past the swatch. In the example it becomes X
                // 30, width 80.
                aDrawingArea.X = boxSize + aDrawingArea.X + 2;
                aDrawingArea.Width = aDrawingArea.Width + (-2 - boxSize);
                boxDrawn = true;
            } finally {
                // The swatch brush is disposed here only if drawing threw. On the normal path it
                // is disposed once after the block.
                if (!boxDrawn) {
                    ((System.IDisposable)boxBrush).Dispose();
                }
            }
            ((System.IDisposable)boxBrush).Dispose();
        }
        createdFormat = new NativeInterop.GdiStringFormatHandle(new System.Drawing.StringFormat());
        bool formatUsed = false;
        try {
            format = createdFormat;
            // Centre line alignment, with the text origin at mid-height, keeps the text vertically
            // centred on the row.
            format.op_MemberSelection().LineAlignment = System.Drawing.StringAlignment.Center;
            createdTextBrush = new NativeInterop.GdiBrushHandle(new System.Drawing.SolidBrush(aTextColor));
            bool textDrawn = false;
            try {
                textBrush = createdTextBrush;
                halfHeight = aDrawingArea.Height / 2;
                textPoint = new System.Drawing.Point(aDrawingArea.Left, aDrawingArea.Top + halfHeight);
                textOrigin = (System.Drawing.PointF)textPoint;
                aGraphics.DrawString(
                    aText, aFont,
                    (System.Drawing.Brush)textBrush.Get(),
                    textOrigin,
                    format.Get());
                textDrawn = true;
            } finally {
                if (!textDrawn) {
                    ((System.IDisposable)textBrush).Dispose();
                }
            }
            ((System.IDisposable)textBrush).Dispose();
            formatUsed = true;
        } finally {
            if (!formatUsed) {
                ((System.IDisposable)format).Dispose();
            }
        }
        ((System.IDisposable)format).Dispose();
    }
    /// <summary>
    /// Stores the address of the series info in the reference's first word and returns the
    /// reference.
    /// </summary>
    internal static unsafe Standard.SeriesInfoPointer* InitializeSeriesRef(Standard.SeriesInfoPointer* reference, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Parg, Standard._Container_base0* _Pvector) {
        *(int*)reference = (int)_Parg;
        return reference;
    }
    internal static unsafe void InitializeProfilePlot(bc.ProfilePlotBase_t* plot) {
        
    }
    internal static unsafe void UpdateProfilePlot(bc.ProfilePlotBase_t* plot) {
        
    }
    internal static unsafe void RefreshProfilePlot(bc.ProfilePlotBase_t* plot) {
        
    }
    internal static unsafe void ResetProfilePlot(bc.ProfilePlotBase_t* plot) {
        
    }
    /// <summary>
    /// Releases the graph parameter owned by the holder through ReleaseGraphParamPointer, which
    /// destroys the object before freeing it.
    /// </summary>
    internal static unsafe void ReleaseGraphParamStorage(App.Core.GraphParamHolder* holder) {
        ReleaseGraphParamPointer((Standard.GraphParamPointer*)holder);
    }
    /// <summary>
    /// Deletes the owned linear scale parameter if one is set. The holder's pointer is not zeroed.
    /// </summary>
    internal static unsafe void ReleaseLinearScaleParam(App.Core.LinearScaleParamHolder* holder) {
        plt.LinearScaleParam_t* scaleParam;
        scaleParam = (plt.LinearScaleParam_t*)*(int*)holder;
        if (scaleParam != null)
            DeleteLinearScaleParam((uint)scaleParam, 1);
    }
    internal static unsafe void ReleaseGridBackgroundStorage(App.Core.GridBackgroundHolder* holder) {
        ReleaseGridBackgroundPointer((Standard.GridBackgroundPointer*)holder);
    }
    internal static unsafe void ReleaseElevationSelectorParam(App.Core.ElevationSelectorHolder* holder) {
        plt.ElevationProfileSelectorParam_t* selectorParam;
        selectorParam = (plt.ElevationProfileSelectorParam_t*)*(int*)holder;
        if (selectorParam != null)
            DeleteElevationSelectorParam((uint)selectorParam, 1);
    }
    /// <summary>
    /// Releases the four parameter objects owned by the plot at offsets 208, 212, 216 and 220. Each
    /// slot is zeroed or reset afterwards, so calling this twice does not free anything twice.
    /// </summary>
    internal static unsafe void ReleaseProfilePlotParams(bc.ProfilePlotBase_t* plot) {
        uint selectorParam;
        uint scaleParam;
        plt.GraphParam_t* graphParam;
        // The graph parameter is destroyed before its memory is freed, the same order
        // ReleaseGraphParamPointer uses.
        uint graphParamAddress = *(uint*)((nint)plot + 208);
        if (0 != graphParamAddress) {
            graphParam = (plt.GraphParam_t*)graphParamAddress;
            DestroyGraphParam(graphParam);
            delete((void*)graphParam);
        }
        *(int*)((nint)plot + 208) = 0;
        scaleParam = (uint)*(int*)((nint)plot + 212);
        if (0 != scaleParam)
            DeleteLinearScaleParam(scaleParam, 1);
        *(int*)((nint)plot + 212) = 0;
        // The grid background slot is reset to null through its owner, which frees any current
        // object.
        ResetGridBackgroundPointer((Standard.GridBackgroundPointer*)((nint)plot + 216), 0);
        selectorParam = *(uint*)((nint)plot + 220);
        if (0 != selectorParam)
            DeleteElevationSelectorParam(selectorParam, 1);
        *(int*)((nint)plot + 220) = 0;
    }
    internal static unsafe void ReleaseGraphParamPointer(Standard.GraphParamPointer* pointer) {
        plt.GraphParam_t* graphParam;
        graphParam = (plt.GraphParam_t*)*(int*)pointer;
        if (graphParam != null) {
            DestroyGraphParam(graphParam);
            delete((void*)graphParam);
        }
    }
    /// <summary>
    /// Frees the grid background's owned buffer at offset 4 before the object itself, because the
    /// object holds the only pointer to that buffer.
    /// </summary>
    internal static unsafe void ReleaseGridBackgroundPointer(Standard.GridBackgroundPointer* pointer) {
        plt.GridBackgroundParam_t* backgroundParam;
        backgroundParam = (plt.GridBackgroundParam_t*)*(int*)pointer;
        if (backgroundParam != null) {
            App.Core.OwnedBuffer* ownedData = (App.Core.OwnedBuffer*)((nint)backgroundParam + 4);
            delete(*(int*)ownedData);
            *(int*)ownedData = 0;
            delete((void*)backgroundParam);
        }
    }
    /// <summary>
    /// Frees the Y-series info list through ReleaseYSeriesInfoList.
    /// </summary>
    internal static unsafe void ReleaseHandleStorage(Standard.YSeriesInfoList* list) {
        ReleaseYSeriesInfoList(list);
    }
}
