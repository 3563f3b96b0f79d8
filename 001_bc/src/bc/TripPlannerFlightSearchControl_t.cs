// System 
//
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//
// Project 
//
using bc;

namespace bc
{
/**
 * @brief A control that allows the user to specify flights.
 */    
partial class TripPlannerFlightSearchControl_t : UserControl
{
    /**
     * @brief Delegate for reporting a change in height.
     */
    public delegate void DeltaSizeChangedEventHandler_t(int aDelta);

    /**
     * @brief Delegate for reporting a flight control being added or removed.
     */
    public delegate void FlightsChangedEventHandler_t(Control aControl);

    /**
     * @brief Resets all the flight selection controls back to the first one.
     */ 
    public void Reset()
    {
        // Only leave the one control for the departure flights
        mFirstDepartureFlightSelection.Reset();
        // The index stays at 1 while rows are removed from that position, so each pass removes the
        // next added row until only the first one at index 0 is left.
        for(int lDepartureIndex = 1;
            lDepartureIndex < mDepartureFlightsTable.Controls.Count;)
        {
            // The delete handler reports the row to the host and shrinks the sizes before it
            // takes the row out of the table.
            HandleDeleteButtonClicked(mDepartureFlightsTable.Controls[lDepartureIndex], EventArgs.Empty);
        }
        
        // Only leave the one control for the return flights
        mFirstReturnFlightSelection.Reset();
        for(int lReturnIndex = 1;
            lReturnIndex < mReturnFlightsTable.Controls.Count;
            )
        {
            HandleDeleteButtonClicked(mReturnFlightsTable.Controls[lReturnIndex], EventArgs.Empty);
        }
    }        
    
    /**
     * @brief Event emitted when a new flight selector is added.
     */ 
    public event FlightsChangedEventHandler_t NewFlightAdded;

    /**
     * @brief Raises the NewFlightAdded event.
     */
    protected void raise_NewFlightAdded(Control aControl)
    {
        // Copying the delegate into a local means a handler removed from another thread between
        // the null check and the call cannot cause a null invocation.
        FlightsChangedEventHandler_t lHandler = NewFlightAdded;
        if(lHandler != null)
        {
            lHandler(aControl);
        }
    }
    
    /**
     * @brief Event emitted when a flight is removed.
     */ 
    public event FlightsChangedEventHandler_t FlightRemoved;

    /**
     * @brief Raises the FlightRemoved event.
     */
    protected void raise_FlightRemoved(Control aControl)
    {
        FlightsChangedEventHandler_t lHandler = FlightRemoved;
        if(lHandler != null)
        {
            lHandler(aControl);
        }
    }
    
    /**
     * @brief Event emitted when the size of the control changes.
     */ 
    public event DeltaSizeChangedEventHandler_t ReportDeltaSize;

    /**
     * @brief Raises the ReportDeltaSize event.
     */
    protected void raise_ReportDeltaSize(int aDelta)
    {
        DeltaSizeChangedEventHandler_t lHandler = ReportDeltaSize;
        if(lHandler != null)
        {
            lHandler(aDelta);
        }
    }
    
    /**
     * @brief Whether the return flights list is visible.
     */
    public bool ShowReturnFlightList
    {
        // Hiding the group only hides the return rows; ReturnFlights still lists them.
        get { return mReturnFlightGroup.Visible; }
        set { mReturnFlightGroup.Visible = value; }
    }
    /** @endproperty ShowReturnFlightList Whether the return flights list is visible. */
    
    /**
     * @brief The flights that the user has selected in the departure area.
     */ 
    public List<FlightNodePair_t> DepartureFlights
    {
        get
        {
            // Returns a new list on every read, one entry per flight selection row in table order,
            // with the selections as the rows report them, including null ones.
            List<FlightNodePair_t> lFlightsList = new List<FlightNodePair_t>();
            foreach(Control lIter in mDepartureFlightsTable.Controls)
            {
                TripPlannerFlightSelectionControl_t lFlightControl 
                    = lIter as TripPlannerFlightSelectionControl_t;
                
                if(lFlightControl != null)
                {
                    lFlightsList.Add(lFlightControl.SelectedFlight);
                }
            }
            
            return lFlightsList;
        }
    }
    /** @endproperty DepartureFlights The flights that the user has selected in the departure area. */
    
    /**
     * @brief The flights that the user has selected in the return flight area.
     */     
    public List<FlightNodePair_t> ReturnFlights
    {
        get
        {
            List<FlightNodePair_t> lFlightsList = new List<FlightNodePair_t>();
            foreach(Control lIter in mReturnFlightsTable.Controls)
            {
                TripPlannerFlightSelectionControl_t lFlightControl 
                    = lIter as TripPlannerFlightSelectionControl_t;
                
                if(lFlightControl != null)
                {
                    lFlightsList.Add(lFlightControl.SelectedFlight);
                }
            }

            return lFlightsList;            
        }
    }
    /** @endproperty ReturnFlights The flights that the user has selected in the return flight area. */
    
    /**
     * @brief The underlying table in which to place departure controls.
     */
    public TableLayoutPanel DepartureFlightsTable
    {
        // Exposes the live table, so callers that add or remove rows here do so without the
        // checks, sizing and events of the handlers below.
        get { return mDepartureFlightsTable; }
    }

    /**
     * @brief The table that holds the flight controls for return flights.
     */
    public TableLayoutPanel ReturnFlightsTable
    {
        get { return mReturnFlightsTable; }
    }
    
    /**
     * @brief Constructs layout of controls during designtime.
     */ 
    protected void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TripPlannerFlightSearchControl_t));
        TableLayoutPanel theDepartureFlightControlTable = new System.Windows.Forms.TableLayoutPanel();
        mAddDepartureFlightButton = new System.Windows.Forms.Button();
        mDepartureFlightsTable = new System.Windows.Forms.TableLayoutPanel();
        mFirstDepartureFlightSelection = new bc.TripPlannerFlightSelectionControl_t();
        mAddReturnFlightButton = new System.Windows.Forms.Button();
        mReturnFlightsTable = new System.Windows.Forms.TableLayoutPanel();
        mFirstReturnFlightSelection = new bc.TripPlannerFlightSelectionControl_t();
        mDepartureFlightGroup = new System.Windows.Forms.GroupBox();
        mAllFlightsLayout = new System.Windows.Forms.TableLayoutPanel();
        TableLayoutPanel theReturnFlightControlTable = new System.Windows.Forms.TableLayoutPanel();

        mReturnFlightGroup = new System.Windows.Forms.GroupBox();
        mScrollPanel = new System.Windows.Forms.Panel();

        theDepartureFlightControlTable.SuspendLayout();
        mDepartureFlightsTable.SuspendLayout();
        theReturnFlightControlTable.SuspendLayout();
        mReturnFlightsTable.SuspendLayout();
        mDepartureFlightGroup.SuspendLayout();
        mAllFlightsLayout.SuspendLayout();
        mReturnFlightGroup.SuspendLayout();
        mScrollPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // theDepartureFlightControlTable
        // 
        resources.ApplyResources(theDepartureFlightControlTable, "theDepartureFlightControlTable");
        theDepartureFlightControlTable.Controls.Add(mAddDepartureFlightButton, 0, 1);
        theDepartureFlightControlTable.Controls.Add(mDepartureFlightsTable, 0, 0);
        theDepartureFlightControlTable.Name = "theDepartureFlightControlTable";
        // 
        // mAddDepartureFlightButton
        // 
        resources.ApplyResources(mAddDepartureFlightButton, "mAddDepartureFlightButton");
        mAddDepartureFlightButton.Name = "mAddDepartureFlightButton";
        mAddDepartureFlightButton.UseVisualStyleBackColor = true;
        mAddDepartureFlightButton.Click += new System.EventHandler(HandleAddFlightClicked);
        // 
        // mDepartureFlightsTable
        // 
        resources.ApplyResources(mDepartureFlightsTable, "mDepartureFlightsTable");
        mDepartureFlightsTable.Controls.Add(mFirstDepartureFlightSelection, 0, 0);

        mDepartureFlightsTable.Name = "mDepartureFlightsTable";
        // 
        // mFirstDepartureFlightSelection
        // 
        resources.ApplyResources(mFirstDepartureFlightSelection, "mFirstDepartureFlightSelection");
        mFirstDepartureFlightSelection.Name = "mFirstDepartureFlightSelection";

        // 
        // theReturnFlightControlTable
        // 
        resources.ApplyResources(theReturnFlightControlTable, "theReturnFlightControlTable");
        theReturnFlightControlTable.Controls.Add(mAddReturnFlightButton, 0, 1);
        theReturnFlightControlTable.Controls.Add(mReturnFlightsTable, 0, 0);
        theReturnFlightControlTable.Name = "theReturnFlightControlTable";
        // 
        // mAddReturnFlightButton
        // 
        resources.ApplyResources(mAddReturnFlightButton, "mAddReturnFlightButton");
        mAddReturnFlightButton.Name = "mAddReturnFlightButton";
        mAddReturnFlightButton.UseVisualStyleBackColor = true;
        mAddReturnFlightButton.Click += new System.EventHandler(HandleAddFlightClicked);
        // 
        // mReturnFlightsTable
        // 
        resources.ApplyResources(mReturnFlightsTable, "mReturnFlightsTable");
        mReturnFlightsTable.Controls.Add(mFirstReturnFlightSelection, 0, 0);
        mReturnFlightsTable.Name = "mReturnFlightsTable";
        // 
        // mFirstReturnFlightSelection
        // 
        resources.ApplyResources(mFirstReturnFlightSelection, "mFirstReturnFlightSelection");
        mFirstReturnFlightSelection.Name = "mFirstReturnFlightSelection";
        // 
        // mDepartureFlightGroup
        // 
        resources.ApplyResources(mDepartureFlightGroup, "mDepartureFlightGroup");
        mDepartureFlightGroup.Controls.Add(theDepartureFlightControlTable);
        mDepartureFlightGroup.Name = "mDepartureFlightGroup";
        mDepartureFlightGroup.TabStop = false;

        // 
        // mAllFlightsLayout
        // 
        resources.ApplyResources(mAllFlightsLayout, "mAllFlightsLayout");
        mAllFlightsLayout.BackColor = System.Drawing.Color.White;
        mAllFlightsLayout.Controls.Add(mDepartureFlightGroup, 0, 0);
        mAllFlightsLayout.Controls.Add(mReturnFlightGroup, 0, 1);
        mAllFlightsLayout.Name = "mAllFlightsLayout";
        // 
        // mReturnFlightGroup
        // 
        resources.ApplyResources(mReturnFlightGroup, "mReturnFlightGroup");
        mReturnFlightGroup.Controls.Add(theReturnFlightControlTable);
        mReturnFlightGroup.Name = "mReturnFlightGroup";
        mReturnFlightGroup.TabStop = false;

        // 
        // mScrollPanel
        // 
        resources.ApplyResources(mScrollPanel, "mScrollPanel");
        mScrollPanel.Controls.Add(mAllFlightsLayout);
        mScrollPanel.Name = "mScrollPanel";
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(mScrollPanel);
        this.MinimumSize = new System.Drawing.Size(200, 0);
        this.Name = "TripPlannerFlightSearchControl_t";
        theDepartureFlightControlTable.ResumeLayout(false);
        theDepartureFlightControlTable.PerformLayout();
        mDepartureFlightsTable.ResumeLayout(false);
        mDepartureFlightsTable.PerformLayout();
        theReturnFlightControlTable.ResumeLayout(false);
        theReturnFlightControlTable.PerformLayout();
        mReturnFlightsTable.ResumeLayout(false);
        mDepartureFlightGroup.ResumeLayout(false);
        mDepartureFlightGroup.PerformLayout();
        mAllFlightsLayout.ResumeLayout(false);
        mAllFlightsLayout.PerformLayout();
        mReturnFlightGroup.ResumeLayout(false);
        mReturnFlightGroup.PerformLayout();
        mScrollPanel.ResumeLayout(false);
        mScrollPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    
    //--------------------------------------------------------------------- Event handlers
    #region Event handlers
    /**
     * @brief Handles the event that occurs when add departure flight button is clicked
     */
    protected void HandleAddFlightClicked
    (
        object aSender,     //!< The handler
        EventArgs aArgs     //!< Arguments
    )
    {
        Button lClickButton = aSender as Button;
        if(lClickButton != null)
        {
            TableLayoutPanel lContainer = null;
            // Both buttons share this handler, so the clicked button decides which table gets the
            // row and which selections are checked; any other sender leaves the container null and
            // nothing happens.
            List<FlightNodePair_t> lSelectedFlights = null;
            if(lClickButton == mAddDepartureFlightButton)
            {
                lContainer = mDepartureFlightsTable;
                lSelectedFlights = DepartureFlights;
            }
            if(lClickButton == mAddReturnFlightButton)
            {
                lContainer = mReturnFlightsTable;
                lSelectedFlights = ReturnFlights;
            }
            
            // Verify all existing controls are in a valid state.
            if(lContainer != null)
            {
                // A row counts as incomplete when its selection, or either node of it, is null; a
                // single incomplete row in the clicked table blocks adding another.
                bool lFlightsAreValid = true;
                
                foreach(FlightNodePair_t lFlightNodes in lSelectedFlights)
                {
                    if(lFlightNodes == null
                        || lFlightNodes.DepartureNode == null
                        || lFlightNodes.ArrivalNode == null)
                    {                        
                        lFlightsAreValid = false;
                    }
                }
                
                if(!lFlightsAreValid)
                {
                    return;
                }
                
                lContainer.SuspendLayout();
                TripPlannerFlightSelectionControl_t lNewFlightControl = new TripPlannerFlightSelectionControl_t();
                lNewFlightControl.Dock = DockStyle.Fill;
                
                this.SuspendLayout();
                // Reset the size of this control and the scroll panel.
                mScrollPanel.Height += lNewFlightControl.Height;
                mAllFlightsLayout.Height += lNewFlightControl.Height;
                this.Height += lNewFlightControl.Height;
                if(mScrollPanel.VerticalScroll.Visible)
                {
                    // If the scrollbar is visible, and we increase the size of the control
                    // again beyond it's container size, the scroll bar will not properly 
                    // appear until we increase the container size a bit more. 
                    mScrollPanel.Height += 1;
                }
                
                // The row is added while both layouts are suspended, so the table and this control
                // lay out once, in ResumeLayout, instead of once per change above.
                lContainer.Controls.Add(lNewFlightControl);
                // Added rows get an enabled delete button, while the first row in each table,
                // created at design time, is never wired to the delete handler here, so each table
                // keeps at least that one row.
                lNewFlightControl.DeleteButtonEnabled = true;
                lNewFlightControl.DeleteButtonClicked += HandleDeleteButtonClicked;
                
                lContainer.ResumeLayout();
                
                raise_NewFlightAdded(lNewFlightControl);
                this.ResumeLayout();
                
                // This subscription comes after NewFlightAdded is raised, so a handler of that
                // event that resizes the row does not reach HandleFlightDeltaSizeChanged.
                lNewFlightControl.ReportDeltaSize 
                    += new TripPlannerFlightSelectionControl_t.DeltaSizeChangedEventHandler_t(HandleFlightDeltaSizeChanged);
            }
        }       
    }
    
    /**
     * @brief Handles the case that the delete button is clicked in a flight selection control.
     *
     * Removes the flight control that generated this event.
     */
    protected void HandleDeleteButtonClicked
    (
        object aSender,     //!< The handler
        EventArgs aArgs     //!< Arguments
    )
    {
        Control lControl = aSender as Control;
        if(lControl != null)
        {
            TableLayoutPanel lContainer = null;
            TableLayoutPanel lDepartureTable = mDepartureFlightsTable;
            TableLayoutPanel lReturnTable = mReturnFlightsTable;
            // Only rows that sit directly in one of the two flight tables are removed; a sender
            // with any other parent is ignored.
            if(lControl.Parent == lDepartureTable)
            {
                lContainer = lDepartureTable;
            }
            else if(lControl.Parent == lReturnTable)
            {
                lContainer = lReturnTable;
            }
            
            if(lContainer != null)
            {
                this.SuspendLayout();
                // The host is told before the row leaves its table, so its handlers still see the
                // row with its Parent and Height unchanged.
                raise_FlightRemoved(lControl);
                // Reset the size of our Control and the size of our Scroll Panel.
                this.Height -= lControl.Height;
                mScrollPanel.Height -= lControl.Height;
                mAllFlightsLayout.Height -= lControl.Height;
                if(mScrollPanel.VerticalScroll.Visible)
                {
                    // If the scrollbar is visible, and we increase the size of the control
                    // again beyond it's container size, the scroll bar will not properly 
                    // appear until we increase the container size a bit more. 
                    mScrollPanel.Height -= 1;
                }
                this.ResumeLayout();

                // Removing the row only after the sizes are adjusted keeps lControl.Height
                // readable up to here; removal does not dispose the row or unhook its events.
                lContainer.Controls.Remove(lControl);
            }            
        }
    }
    
    /**
     * @brief Handles changing the size of this control when a flight control changes its size
     */
    protected void HandleFlightDeltaSizeChanged
    (
        int aDelta
    )
    {
        this.SuspendLayout();
        // A row that changes height by aDelta, for example 24 pixels, grows the scroll panel, the
        // layout and this control by 24 each, and the same 24 goes on to the host.
        mScrollPanel.Height += aDelta;
        mAllFlightsLayout.Height += aDelta;
        this.Height += aDelta;
        
        if(mScrollPanel.VerticalScroll.Visible)
        {
            // If the scrollbar is visible, and we increase the size of the control
            // again beyond it's container size, the scroll bar will not properly 
            // appear until we increase the container size a bit more. 
            mScrollPanel.Height += 1;
        }
        // The host receives aDelta as it came in, without the extra pixel that may be added to the
        // scroll panel above.
        raise_ReportDeltaSize(aDelta);
        this.ResumeLayout();
    }
    #endregion Event handlers
    

    #region designtimeControlsAndFields
    
    private void DisposeComponents() {
        if (components != null) {
            components.Dispose();
        }
    }

    protected override void Dispose(bool disposing) {
        // The components are only disposed when disposing is true, and the finally makes sure the
        // base class is disposed even if that throws.
        if (disposing) {
            try {
                DisposeComponents();
            } finally {
                base.Dispose(disposing);
            }
        } else {
            base.Dispose(disposing);
        }
    }
    
    //!< Button to click to add another departure flight
    Button   mAddDepartureFlightButton;
    //!< Container for arrival and departure nodes for a single departure flight.
    TableLayoutPanel mDepartureFlightsTable;
    //!< The first departure node selection
    TripPlannerFlightSelectionControl_t mFirstDepartureFlightSelection;
    //!< Button to click to add a another return flight
    Button   mAddReturnFlightButton;
    //!< Container for arrival and departure nodes for a single return flight.
    TableLayoutPanel mReturnFlightsTable;
    //!< The first return flight selection
    TripPlannerFlightSelectionControl_t mFirstReturnFlightSelection;
    
    // IContainer for all elements implicitly instantiated in InitializeComponentStuff
    IContainer components;
    
    GroupBox mDepartureFlightGroup;
    TableLayoutPanel mAllFlightsLayout;
    GroupBox mReturnFlightGroup;
    Panel mScrollPanel;    
    #endregion designtimeControlsAndFields

}
} //End namespace bc
