// Native C++ namespace fin: bc/GpiFilePropertiesDisplayProvider_t.cs imports it (using fin;) but names none of its types, so it
// holds no struct here; the declaration gives the using its namespace.
namespace fin
{
}
