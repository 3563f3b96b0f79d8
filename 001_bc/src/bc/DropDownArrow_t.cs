/*
 * Keeps the four images for a drop-down arrow, collapsed or expanded and each hot or normal, and
 * hands back the one that matches a requested state.
 */
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    class DropDownArrow_t
    {
        public enum Type_t
        {
            eCollapsedHot,
            eCollapsedNormal,
            eExpandedHot,
            eExpandedNormal
        }

        /// <summary>
        /// None of these is checked for null; Image returns whatever was passed in.
        /// </summary>
        private Image mCollapsedHot;
        private Image mCollapsedNormal;
        private Image mExpandedHot;
        private Image mExpandedNormal;

        public DropDownArrow_t(Image aCollapsedHot, Image aCollapsedNormal, Image aExpandedHot, Image aExpandedNormal)
        {
            mCollapsedHot = aCollapsedHot;
            mCollapsedNormal = aCollapsedNormal;
            mExpandedHot = aExpandedHot;
            mExpandedNormal = aExpandedNormal;
        }

        /// <summary>
        /// Maps the requested state to its stored image; a value outside the four named states,
        /// such as one cast from an integer, falls through to the expanded normal image.
        /// </summary>
        public Image Image(Type_t aType)
        {
            switch (aType)
            {
                case Type_t.eCollapsedHot:
                {
                    return mCollapsedHot;
                }

                case Type_t.eCollapsedNormal:
                {
                    return mCollapsedNormal;
                }

                case Type_t.eExpandedHot:
                {
                    return mExpandedHot;
                }

                case Type_t.eExpandedNormal:
                {
                    return mExpandedNormal;
                }
                default:
                break;
            }

            return mExpandedNormal;
        }
    }
}
