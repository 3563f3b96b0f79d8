/*
 * Declares a parameterless void delegate type named ResizeColumnsDelegate_t for column resizing.
 */
namespace ci
{
    unsafe delegate void ResizeColumnsDelegate_t( );
}
