using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    /// <summary>
    /// Minimum and Maximum bound the progress values, and the bools are marshalled as single bytes.
    /// </summary>
    interface ProgressInfoIntf_t
    {
        // Interface for Progress info

        // Retrieve the event for when progress begins
        event EventHandler ProgressStarted;

        // Retrieve the event for when progress stops
        event EventHandler ProgressFinished;

        // Retreive the event for when the
        // value changes
        event EventHandler ValueChanged;

        // Retreive the minimum value
        int Minimum { get;}

        // Retrieve the maximum value
        int Maximum { get;}

        // Retrieve the value for display purposes
        int DisplayValue { get;}

        // Value retrieved has an error condition
        bool Error { [return: MarshalAs(UnmanagedType.U1)] get; }

        // True when the attached unit is enabled
        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; }

        // True when the attached unit indicates that
        // the current activity should finish now
        bool Finish { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// A second progress value reported alongside DisplayValue.
        /// </summary>
        int HighlightProgressValue { get; }
    }
}
