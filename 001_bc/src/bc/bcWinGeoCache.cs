/*
 * Declares the read interface of a geocache record and a set of fixed colors. Only Position and
 * FoundStatus can be set through the interface, and every other member is read-only. Description_t
 * turns a native string into managed text and records whether that text is HTML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace bc
{
   // types
   interface GeoCacheIntf_t : NamedIntf_t
   {
      string Code           { get;                    }
      PositionTag_t Position { get;          set; }
      string Archived       { get;                    }
      string Available      { get;                    }
      string Container      { get;                    }
      string EncodedHints   { get;                    }
      string Id             { get;                    }
      string Location       { get;                    }
      string PlacedBy       { get;                    }
      string PlacedOn       { get;                    }
      float Difficulty      { get;                    }
      float Terrain         { get;                    }
      float Awesomeness     { get;                    }
      float Size            { get;                    }
      string Type           { get;                    }
      IEnumerable<string> Tags { get; }
      bool IsOpenCache      { get; }
      string ShortDescriptionString { get; }
      string LongDescriptionString  { get; }
      IList<GeoCacheLogIntf_t> Logs { get; }
      bool HasLogs               { get; }
      string FoundStatus         { get; set; }

      /// <summary>
      /// Holds text converted once at construction, plus a flag telling whether it holds HTML
      /// markup.
      /// </summary>
      class Description_t
      {
         public string mText;
         public bool mIsHtml;

         unsafe public Description_t(Standard.NativeString* aText, bool aIsHtml)
         {
            mText = Module1.ToManagedString(aText);
            mIsHtml = aIsHtml;
         }
      };
   };

    // constants
   class GeoCacheColors_t
    {
      /// <summary>
      /// One color per rating, each fixed in the constructor.
      /// </summary>
      public Color mSizeColor; 
      public Color mTerrainColor; 
      public Color mDifficultyColor; 
      public Color mAwsomenessColor;

      public GeoCacheColors_t() 
      {
         // FromArgb with three arguments gives fully opaque colors, and every new instance gets
         // the same four.
         mSizeColor = Color.FromArgb(127, 127, 56); 
         mTerrainColor = Color.FromArgb(221, 162, 76);
         mDifficultyColor = Color.FromArgb(29, 67, 129); 
         mAwsomenessColor = Color.FromArgb(225, 123, 48); 
      }
   }
}
