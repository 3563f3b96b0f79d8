/*
 * Subclass of the feature divide tool holding one TrackDivide_t in a private field.
 */
namespace j {

  internal class TrackFeatureDivideTool_t : bc.FeatureDivideTool_t {

    private bc.TrackDivide_t mTrackDivide;
  }

}
