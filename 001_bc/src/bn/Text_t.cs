/*
 * Holds a text and an encoded string, both converted from native strings when constructed, in
 * public fields.
 */
namespace bn
{
    unsafe class Text_t
    {
        public string mText;
        public string mEncoded;

        public unsafe Text_t(std.gh *aText, std.gh *aEncoded)
        {
            mText = Module1.ToManagedStringOrNull(aText);
            mEncoded = Module1.ToManagedStringOrNull(aEncoded);
        }

    } // Text_t
} // bn
