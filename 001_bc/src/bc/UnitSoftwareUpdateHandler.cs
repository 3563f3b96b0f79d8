/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace bc {
    internal delegate void UnitSoftwareUpdateHandler();
}
