// Native C++ namespace pdc: bc/MainForm_t.cs imports it (using pdc;) but names none of its types, so it
// holds no struct here; the declaration gives the using its namespace.
namespace pdc
{
}
