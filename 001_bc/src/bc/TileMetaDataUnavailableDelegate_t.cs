/*
 * Parameterless callback signalling that tile metadata is unavailable.
 */
namespace bc
{
	delegate void TileMetaDataUnavailableDelegate_t( );
}
