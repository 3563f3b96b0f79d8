namespace dd { class PitchTag_t { private int mPitch; public PitchTag_t(int aPitch) { mPitch = aPitch; } public int Pitch { get { return (mPitch); } } } }
