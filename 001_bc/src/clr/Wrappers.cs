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
