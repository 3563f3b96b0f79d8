namespace bc
{
   //==================================================================================
   partial class DrawingToolbar_t
   {
      private System.Windows.Forms.ToolStripButton mWaypointButton;
      private System.Windows.Forms.ToolStripButton mRouteButton;
      private System.Windows.Forms.ToolStripButton mTrackButton;

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
   }
}
