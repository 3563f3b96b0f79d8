/*
 * Parameterless callback; the message itself is not passed to handlers.
 */
namespace bc
{
    delegate void MesssageReceived_t();
}
