/*
 * Static helpers on Module1 for version checks, locale queries, form layout, YouTube links, window
 * placement and error routing. ReportFatalException sends invocation and COM exceptions to their
 * handlers, and each handler returns whether the fatal dialog and report should follow. Three COM
 * codes end in the install message instead. GetVisibleRectangle pulls an off-screen saved position
 * back to a fixed point, and GetWindowScreen builds on it.
 */
using System;

using msclr.delegate_map.@internal;

using TaskUI;
using Microsoft.Practices.ServiceLocation;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Forms;
using AppLifeCycle;
using Common;
using BaseCamp.Infrastructure.Common;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

internal partial class Module1
{
    internal static bool CheckDllVersion(string aDllPath)
    {
        try
        {
            if (!System.Windows.Forms.Application.ProductVersion.Equals(Assembly.LoadFile(aDllPath).GetName().Version.ToString(), StringComparison.Ordinal))
            {
                throw new bq.VersionMismatch_t(aDllPath);
            }
        }
        catch (System.IO.FileLoadException)
        {
        }
        catch (BadImageFormatException)
        {
        }
        return true;
    }

    internal static bool IsEnglishLocale()
    {
        return IsCurrentUiCulture(new CultureInfo("en"));
    }

    internal static string GetCurrentUiCulture()
    {
        return Thread.CurrentThread.CurrentUICulture.Name;
    }

    /// <summary>
    /// Widens the first column of every TableLayoutPanel directly inside aPanel so the widest first
    /// label fits. The first table's width and the first label's width and margin are the baseline
    /// for all tables, and only each table's first Label is measured. Example: a label of 100, a
    /// widest preferred width of 130, margins of 3 and 3 and a table of 300 give a column of 136
    /// and tables of 330.
    /// </summary>
    internal static void AlignTableColumns(Panel aPanel)
    {
        int tableWidth = 0;
        int maxLabelWidth = 0;
        int labelWidth = 0;
        Padding labelMargin = default(Padding);
        List<TableLayoutPanel> tables = new List<TableLayoutPanel>();

        foreach (Control control in aPanel.Controls)
        {
            TableLayoutPanel table = control as TableLayoutPanel;
            if (table == null)
            {
                continue;
            }
            tables.Add(table);
            if (tableWidth == 0)
            {
                tableWidth = table.Width;
            }
            foreach (Control child in table.Controls)
            {
                Label label = child as Label;
                if (label == null)
                {
                    continue;
                }
                if (labelWidth == 0)
                {
                    labelWidth = label.Width;
                    labelMargin = label.Margin;
                }
                maxLabelWidth = Math.Max(label.PreferredSize.Width, maxLabelWidth);
                break;
            }
        }

        // The layout only grows: if no label needs more room, nothing changes. All tables are
        // suspended before any is resized, so layout runs after all the edits.
        if (maxLabelWidth > labelWidth)
        {
            int columnWidth = labelMargin.Right + (maxLabelWidth + labelMargin.Left);
            tableWidth = maxLabelWidth - labelWidth + tableWidth;
            aPanel.SuspendLayout();
            foreach (TableLayoutPanel table in tables)
            {
                table.SuspendLayout();
            }
            foreach (TableLayoutPanel table in tables)
            {
                table.Width = tableWidth;
                table.ColumnStyles[0].Width = columnWidth;
            }
            foreach (TableLayoutPanel table in tables)
            {
                table.ResumeLayout();
            }
            aPanel.ResumeLayout();
        }
    }

    internal static bool IsYouTubeUri(Uri aUri)
    {
        if (!aUri.Host.ToLower().Contains("youtube.com") && !aUri.Host.ToLower().Contains("youtu.be"))
        {
            return false;
        }
        return true;
    }

    internal static Uri TryParseYouTubeUrl(string aUrl)
    {
        Uri uri = null;
        // Relative or malformed strings and non-YouTube hosts both yield null.
        if (Uri.TryCreate(aUrl, UriKind.Absolute, out uri) && IsYouTubeUri(uri))
        {
            return uri;
        }
        return null;
    }

    internal static void ShowInstallError(Exception aException)
    {
        MessageBox.Show(string.Format("An application or service that is required is not properly installed on your computer. Please verify that you have installed all Important and Recommended updates in Windows Update.\n\n Error Information: {0}", aException.Message));
    }

    internal static bool HandleComException(COMException aException)
    {
        int errorCode = aException.ErrorCode;
        // Because 632 exceeds the lower bound, this matches exactly -2147221164, -2147221163 and
        // 632. Those codes show the install message and return false, so no fatal report follows;
        // every other code is logged and returns true.
        if (errorCode >= -2147221164 && (errorCode <= -2147221163 || errorCode == 632))
        {
            ShowInstallError(aException);
            return false;
        }
        AppLifeCycle.Errors.LogError(aException);
        return true;
    }

    internal static bool HandleInvocationException(TargetInvocationException aException)
    {
        Exception innerException = aException;
        if (aException is TargetInvocationException)
        {
            // Walks down nested TargetInvocationExceptions and stops at the first inner exception
            // of another type. If the chain ends in one that has no inner exception, that one is
            // kept.
            while (innerException.InnerException != null)
            {
                innerException = innerException.InnerException;
                if (!(innerException is TargetInvocationException))
                {
                    break;
                }
            }
        }
        MissingMethodException missingMethodException = innerException as MissingMethodException;
        if (missingMethodException != null)
        {
            return HandleMissingMethodException(missingMethodException);
        }
        COMException comException = innerException as COMException;
        if (comException != null)
        {
            return HandleComException(comException);
        }
        AppLifeCycle.Errors.LogError(aException);
        return true;
    }

    /// <summary>
    /// The fatal path for an exception that a window's handler lets out: it is logged as fatal
    /// (an install fault shows the install error instead), then the fatal error dialog and the
    /// report follow.
    /// </summary>
    internal static void ReportFatalException(Exception aException)
    {
        // Stays true for plain exceptions; only the invocation and COM handlers can cancel the
        // dialog and report.
        bool vReport = true;
        if (aException is TargetInvocationException)
        {
            vReport = HandleInvocationException((TargetInvocationException)aException);
        }
        else if (aException is COMException)
        {
            vReport = HandleComException((COMException)aException);
        }
        else
        {
            AppLifeCycle.Errors.LogError(aException);
        }
        if (vReport)
        {
            AppLifeCycle.Errors.DisplayErrorAndReportLog();
        }
    }

    internal static CommonServiceLocator.IServiceLocator GetServiceLocator()
    {
        return SimpleIoc.Default;
    }

    internal static bool IsVisibleOnAnyScreen(Rectangle aWindowRectangle)
    {
        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.WorkingArea.IntersectsWith(aWindowRectangle))
            {
                return true;
            }
        }
        return false;
    }

    internal static void ShowSlideShow()
    {
        using (bc.SlideShow_t slideShow = new bc.SlideShow_t(false))
        {
            slideShow.ShowDialog();
        }
    }

    /// <summary>
    /// Tests only a 20-pixel strip at the window's top against each screen's working area. If no
    /// screen shows it, the window moves to (100, 100) and keeps its size; for example, (5000, 200)
    /// on a single 1920x1080 screen becomes (100, 100).
    /// </summary>
    internal static Rectangle GetVisibleRectangle(int aX, int aY, int aWidth, int aHeight)
    {
        int x = aX;
        int y = aY;
        Rectangle titleBar = new Rectangle(aX, aY, aWidth, aHeight);
        titleBar.Height = 20;
        if (!IsVisibleOnAnyScreen(titleBar))
        {
            x = 100;
            y = 100;
        }
        return new Rectangle(x, y, aWidth, aHeight);
    }

    internal static Rectangle GetVisibleRectangle(Rectangle aRect)
    {
        return GetVisibleRectangle(aRect.X, aRect.Y, aRect.Width, aRect.Height);
    }

    internal static Screen GetWindowScreen()
    {
        // Screen.FromRectangle picks the screen that holds the largest part of the corrected saved
        // bounds.
        return Screen.FromRectangle(GetVisibleRectangle(GetUserSettings().ApplicationOptions.Bounds));
    }

    internal static Rectangle CenterRectangle(Screen aScreen, Size aRectangleSize)
    {
        Rectangle bounds = aScreen.Bounds;
        // Halves are integer halves, so 801x600 on a 1920x1080 screen at the origin lands at (560,
        // 240). Bounds includes the taskbar area.
        int left = bounds.Left + (bounds.Width / 2 - aRectangleSize.Width / 2);
        int top = bounds.Top + (bounds.Height / 2 - aRectangleSize.Height / 2);
        return new Rectangle(left, top, aRectangleSize.Width, aRectangleSize.Height);
    }

    internal static void PlaceholderOne()
    {
    }

    internal static void PlaceholderTwo()
    {
    }

    internal static void ConfigureErrorHandling()
    {
        // WinForms requires this call before any window is created. With ThrowException, UI-thread
        // exceptions bypass Application.ThreadException.
        System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        AppLifeCycle.Errors.AddErrorTextProvider(new bk.ErrorTextProvider_t());
        InitializeErrorLogging();
        InitializeCrashHandling();
    }
}
