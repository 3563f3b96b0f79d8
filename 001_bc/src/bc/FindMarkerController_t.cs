/*
 * Draws the currently selected find result on every registered map view and keeps those drawings
 * in step with the shared find controller. Initialize records the views and subscribes to the
 * controller's selection changes. On each change, the old outlines are removed, and an area result
 * becomes a filled region while a named trail becomes a drawn trail, one per view. The created
 * overlays are stored in dictionaries keyed by view, so they can be erased together. Dispose
 * unsubscribes and releases the native image cache.
 */
#region Using directives

using System;
using System.Collections.Generic;

using Cli.Infrastructure;
using NativeInterop;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

#endregion

namespace bc
{
  internal partial class FindMarkerController_t : IDisposable
  {
    /// <summary>
    /// The views are appended to any already held. Each call also adds another subscription.
    /// </summary>
    public void Initialize( List< ToolOverlayIntf_t > aMapViews )
    {
      foreach(var mapView in aMapViews)
        mMapViews.Add(mapView);

      // Subscribes to the shared controller; Dispose unsubscribes.
      Module1.GetFindController().SelectedResultChanged += 
        new EventHandler( HandleSelectedResultChanged );
    }
    
    /// <summary>
    /// This redraws the outline for whatever is selected now and does nothing when there is no
    /// selection.
    /// </summary>
    public void RefreshOutline()
    {
      if(Module1.GetFindController().SelectedResult == null)
        return;
      
      ShowOutline(Module1.GetFindController().SelectedResult);
    }

    #region Member functions    
    
    /// <summary>
    /// An area result is outlined and filled, a named trail drawn, on every map view; other
    /// results have no outline.
    /// </summary>
    private unsafe void ShowOutline( FindResult_t aResult )
    {
      // The previous result's overlays are erased before new ones are stored, so switching between
      // an area and a trail leaves nothing behind.
      HideOutline();
      gdi.Color_t outline;
      outline.Value = System.Drawing.SystemColors.Highlight.ToArgb();
      gdi.Color_t fill;
      // The fill reuses the highlight color at alpha 64 of 255, roughly a quarter opacity, under
      // the fully opaque outline.
      fill.Value = System.Drawing.Color.FromArgb( 64, System.Drawing.SystemColors.Highlight ).ToArgb();
      if( aResult.ResultType == ResultType_t.eArea )
      {
        // A null region means nothing is drawn, and the earlier hide has already cleared the view.
        geo.Region_t* region = Module1.GetResultRegion( aResult.NativeResult );
        if( region != null )
        {
          foreach( ToolOverlayIntf_t mapView in mMapViews )
            mAreaOutlines[mapView] = mapView.CreateGeoRegion( region, &outline, &fill );
        }
      }
      else if( aResult.ResultType == ResultType_t.eNamedTrail )
      {
        Standard.NativeValue* segments = Module1.GetResultTrailSegments( aResult.NativeResult );
        if( segments != null )
        {
          foreach( ToolOverlayIntf_t mapView in mMapViews )
            mTrailOutlines[mapView] = mapView.CreateTrail( segments, &outline );
        }
      }
    }

    private void HideOutline()
    {
      Collections.Erase( mAreaOutlines );
      Collections.Erase( mTrailOutlines );      
    }
    #endregion
    #region Streaming event handler
  
    /// <summary>
    /// The explicit hide matters when the selection becomes null: the old outlines disappear and
    /// nothing new is drawn.
    /// </summary>
    private void HandleSelectedResultChanged( object sender, EventArgs e )
    {
      HideOutline();

      var result = Module1.GetFindController().SelectedResult;
          
      if(result != null)
      {
        ShowOutline( result );      
      }
    }
    #endregion

    #region IDisposable interface

    protected virtual void Dispose( bool disposing )
    {
      if( disposing )
      {
        try
        {
          // Removing a freshly created delegate works because delegate equality compares the
          // target object and the method.
          Module1.GetFindController().SelectedResultChanged -= 
            new EventHandler( HandleSelectedResultChanged );
        }
        finally
        {
          // Releases the native image cache even if the try block throws.
          mTypeImageCache.Dispose();
        }
      }
    }  
    
    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }
    #endregion            

    #region Member variables

    List< ToolOverlayIntf_t > mMapViews = new List< ToolOverlayIntf_t>();
    /// <summary>
    /// Both outline maps hold one overlay per map view, and HideOutline erases them.
    /// </summary>
    Dictionary< ToolOverlayIntf_t, GeoRegionIntf_t > mAreaOutlines 
      = new Dictionary< ToolOverlayIntf_t, GeoRegionIntf_t >();
    Dictionary< ToolOverlayIntf_t, TrailIntf_t > mTrailOutlines = 
      new Dictionary< ToolOverlayIntf_t, TrailIntf_t >();
    
    Dictionary< SearchType_t, Dictionary< int, Dictionary< ToolOverlayIntf_t, WorldOverlayIntf_t >>> mResultMarkers
      = new Dictionary< SearchType_t, Dictionary< int, Dictionary< ToolOverlayIntf_t, WorldOverlayIntf_t >>>();
    
    readonly NativeHandle mTypeImageCache;
    #endregion      
  }  
}
