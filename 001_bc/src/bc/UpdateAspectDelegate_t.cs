/*
 * Declares an unsafe void callback type that takes a pointer to a map.Aspect_t.
 */
namespace bc
{
    unsafe delegate void UpdateAspectHandler_t(map.Aspect_t* aAspect);
}
