/*
 * Declares a single parameterless callback type for the drawing tools.
 */
namespace bc
{
	internal delegate void DrawingToolsHandler_t();
}
