using System.Drawing;

// The clr wrappers that the two-letter folders' classes hold: native objects embedded in the
// managed object (created with new, read through op_PointerDereference), sole owners of native
// objects (Get/Reset) and of managed images and fonts.
namespace clr
{
	internal class akh : Embedded_t<std.fu> { }
	internal class atf : Embedded_t<std.hc> { }
	internal class bno : Embedded_t<std.bnq> { }
	internal class bnp : Embedded_t<std.bnr> { }
	internal class bua : Embedded_t<map.DisplayFeature_t> { }
	internal class cxv : Embedded_t<map.DisplayFeature_t> { }
	internal class bsz : Embedded_t<poi.GpiFileManagerItem_t> { }
	internal class ckv : Embedded_t<poi.GpiFileManagerItem_t> { }
	internal class clu : Embedded_t<poi.GpiFileManagerItem_t> { }
	internal class alj : Owned_t<gdb.Thumbnail_t> { }
	internal class atv : Owned_t<gdb.Thumbnail_t> { }
	internal class als : Owned_t<gdb.WaypointId_t> { }
	internal class vz : Owned_t<gdb.WaypointId_t> { }
	internal class alp : Owned_t<gdb.RouteId_t> { }
	internal class sz : Owned_t<gdb.RouteId_t> { }
	internal class cue : Owned_t<std.pe> { }
	internal class ebi : Owned_t<std.jm> { }
	internal class alu : msclr.auto_handle<Image> { }
	internal class AutoFont : msclr.auto_handle<Font> { }
	internal class bhc : msclr.auto_handle<Font> { }
}

// Native objects whose type the code never reads stand as bytes: only their owner frees them.
namespace clr
{
	internal class akj : Owned_t<gdb.Database_t> { }
	internal class bhp : Owned_t<gdb.Database_t> { }
	internal class akz : Owned_t<geo.Region_t> { }
	internal class brk : Owned_t<byte> { }
	internal class brl : Owned_t<byte> { }
	internal class bub : Owned_t<upd.SoftwareUpdateManager_t> { }
	internal class buc : Owned_t<byte> { }
	internal class zt : Owned_t<byte> { }
	internal class xk : Embedded_t<win.UniqueDeviceId_t> { }
	internal class ProtectedStringPtr_t : Embedded_t<std.basic_string> { }
	internal class LocalePtr_t : Embedded_t<@base.system.Locale_t> { }
	internal class TimeStamp_t : Embedded_t<App.Core.Time_t> { }
	internal class RemovableMediaPtr_t : Owned_t<gdx.RemovableMedia_t> { }
	internal class SelectionObserver_t : Owned_t<byte> { }
	internal class apr : Embedded_t<App.Core.OptionalDouble> { }
	internal class aae : Embedded_t<App.Core.Time_t> { }
	internal class aaf : Embedded_t<App.Core.TimeSpan_t> { }
	internal class apa : Owned_t<byte> { }
	internal class feo : Owned_t<ab.ThreadedBinaryDownloaderEventsObserver_t> { }

	/// <summary>The possible adventures (or tracks) a device import offers the creation wizard; empty until filled.</summary>
	internal unsafe class arz : NativeInterop.AdventureList
	{
		public arz()
			: base(null)
		{
		}
	}

	/// <summary>The application's descriptive data, as the error dialogs show it.</summary>
	internal static class AppMetaData_t
	{
		public static string ProductName()
		{
			return Cli.Infrastructure.AppMetaData.ProductName;
		}
	}
}
