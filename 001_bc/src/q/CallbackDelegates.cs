/*
 * Declares delegate types across many namespaces, most taking no arguments and all returning
 * nothing. Types with the same name in different namespaces are distinct and cannot be assigned to
 * one another.
 */
namespace q {
    internal delegate void ProcessCurrentJnxDelegate_t();
    internal delegate void ProcessNextJnxDelegate_t();
}
namespace u {
    /// <summary>
    /// InvokeDelegate is declared separately in u, ag, ai, ak, ba and bg, giving six incompatible
    /// types.
    /// </summary>
    internal delegate void InvokeDelegate();
}
namespace w {
    internal delegate void UpdateDatabaseDelegate_t(clr.bhp p0);
}
namespace aa {
    internal delegate void SelectTextDelegate_t(System.Windows.Forms.NumericUpDown p0);
}
namespace ag {
    internal delegate void InvokeDelegate();
}
namespace ah {
    internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
namespace ai {
    internal delegate void InvokeDelegate();
}
namespace aj {
    internal delegate void DownloadDelegate_t();
}
namespace ak {
    internal delegate void InvokeDelegate();
}
namespace am {
    /// <summary>
    /// FinishedReceiving_t likewise appears in am, an, au and bp as four separate types.
    /// </summary>
    internal delegate void FinishedReceiving_t();
}
namespace an {
    internal delegate void FinishedReceiving_t();
}
namespace belvivel {
    internal delegate void CheckForDownloadsDelegate_t();
}
namespace au {
    internal delegate void FinishedReceiving_t();
}
namespace av {
    /// <summary>
    /// Marked unsafe because its only parameter is a native pointer.
    /// </summary>
    internal unsafe delegate void ProgressControlCallback_t(gdb.KmlGroundOverlayId_t* aGroundOverlayId);
}
namespace ba {
    internal delegate void InvokeDelegate();
}
namespace bg {
    internal delegate void InvokeDelegate();
}
namespace bp {
    internal delegate void FinishedReceiving_t();
}
