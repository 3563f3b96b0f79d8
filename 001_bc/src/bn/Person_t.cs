/*
 * Holds an id and a text, each converted from a native string when constructed, in public fields.
 */
namespace bn
{
    unsafe class Person_t
    {
        public string mId;
        public string mText;
        
        public unsafe Person_t(std.gh* aId, std.gh* aText)
        {
            mId = Module1.ToManagedStringOrNull(aId);
            mText = Module1.ToManagedStringOrNull(aText);
        }

    } // Person_t
} // bn
