/*
 * Sort and lookup key for an overlay entry in a folder data list cache. Tag resolves the inherited
 * key to its overlay through JnxOverlayTag_t each time it is read. CompareTo refines the base
 * ordering with provider name, area, draw order and download status, and Equals is defined through
 * that ordering.
 */
using System;
using System.Windows.Forms;

using bc;
using clr;

namespace af
{
    internal class JovlKey_t : FolderDataListCache_t.KeyTag_t
    {
        public override Object Tag
        {
            get
            {
                return JnxOverlayTag_t.Overlay( mKey );
            }
        }

        public override int CompareTo( FolderDataListCache_t.KeyTag_t aOther )
        {
            int result = base.CompareTo(aOther);
            // Only ties left by the base comparison are refined, and only against another
            // JovlKey_t; any other key type keeps the base result.
            if( result == 0 && aOther is JovlKey_t )
            {
                result = mProviderName.CompareTo( ((JovlKey_t)(aOther)).mProviderName );
                if( result != 0 )
                    return result;
                
                // Area uses two less-than tests, so areas 2.5 and 4.0 give -1; if either area is
                // NaN neither test holds and draw order decides.
                double otherArea = ((JovlKey_t)(aOther)).mArea;
                if( mArea < otherArea )
                {
                    result = -1;
                }
                else if( otherArea < mArea )
                {
                    result = 1;
                }
                else
                {
                    int otherOrder = ((JovlKey_t)(aOther)).mDrawOrder;
                    if( mDrawOrder < otherOrder )
                    {
                        result = -1;
                    }
                    else if( otherOrder < mDrawOrder )
                    {
                        result = 1;
                    }
                    else
                    {
                        // Last tie breaker; String.CompareTo compares with the current culture's
                        // rules.
                        String otherString = ((JovlKey_t)(aOther)).mDownloadStatusString;
                        result = mDownloadStatusString.CompareTo( otherString );
                    }
                }
            }
            return result;
        }

		public override bool Equals( Object aOther )
		{
		    // Two JovlKey_t values are equal exactly when CompareTo returns 0, so every field the
		    // comparison reads must match; other objects fall back to base equality.
		    JovlKey_t other = aOther as JovlKey_t;
		    if( other == null )
		        return base.Equals( aOther );
		        
			return( CompareTo( other ) == 0 );
		}

        public String DownloadStatusString
        {
            get { return mDownloadStatusString; }
        }

        public String ProviderName
        {
            get { return mProviderName; }
        }

        public int DrawOrder
        {
            get { return mDrawOrder; }
        }

        public Double Area
        {
            get { return mArea; }
        }

        private String mDownloadStatusString;
        private String mProviderName;
        private Int32 mDrawOrder;
        private Double mArea;
        private amc mTime;
    }
}
