using System;
namespace cw { class VersionMismatch_t : Exception { protected string mDllPath; public VersionMismatch_t(string aDllPath) { mDllPath = aDllPath; } public string DllPath { get { return (mDllPath); } } } }
