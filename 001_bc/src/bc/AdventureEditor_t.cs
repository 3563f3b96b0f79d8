/*
 * Lazily created singleton that turns adventure menu commands into calls on Module1's adventure
 * manager, selection, active data and display-group manager. Commands act on the currently
 * selected display group, and the matching Visible or Enabled methods compute whether each command
 * applies. Initialize, Shutdown and disposal do no work.
 */
namespace bc
{
using System;
using System.Windows.Forms;
using NativeInterop;
using System.Runtime.CompilerServices;

internal class AdventureEditor_t : IDisposable
	{
	private static AdventureEditor_t mInstance;
	private static readonly object mSyncLock = new object();

	private AdventureEditor_t()
		{
		} // AdventureEditor_t

	public void Initialize()
		{
		} // Initialize

	public void Shutdown()
		{
		} // Shutdown

	private void DisposeManagedResources()
		{
		} // DisposeManagedResources

	public static AdventureEditor_t Instance
		{
		get
			{
			// Double-checked locking: the outer test skips the lock once the instance exists, and
			// the inner test keeps two threads that both saw null from each creating one.
			if ( mInstance == null )
				{
				lock ( mSyncLock )
					{
					if ( mInstance == null )
						{ mInstance = new AdventureEditor_t(); }
					} // lock
				} // if
			return mInstance;
			}
		} // Instance

	public bool HasAdventureSources()
		{ return Module1.GetAdventureManager().HasAdventureSources(); }

	public void CreateAdventure()
		{
		Module1.GetAdventureManager().CreationWizard( Module1.GetSelection().SelectedDisplayGroup() );
		} // CreateAdventure

	public unsafe void CreateAdventureFromActiveTrack()
		{
		// Does nothing when no active track is known, so ActiveTrackId is read only when one
		// exists.
		if ( Module1.GetActiveData().ActiveTrackIsKnown() )
			{
			Module1.GetAdventureManager().CreationWizard( Module1.GetSelection().SelectedDisplayGroup(),
															Module1.GetActiveData().ActiveTrackId() );
			} // if
		} // CreateAdventureFromActiveTrack

	public bool CreateAdventureFromActiveTrackVisible()
		{
		// Offered only with a known active track and a selected display group whose IsReady is
		// true.
		return Module1.GetActiveData().ActiveTrackIsKnown()
			&& Module1.GetSelection().SelectedDisplayGroup().IsReady;
		} // CreateAdventureFromActiveTrackVisible

	public void CreateAdventureFromSelectedDisplayGroup()
		{
		Module1.GetAdventureManager().CreationWizard( Module1.GetSelection().SelectedDisplayGroup() );
		} // CreateAdventureFromSelectedDisplayGroup

	public bool CreateAdventureFromSelectedDisplayGroupVisible()
		{
		DisplayGroup_t group = Module1.GetSelection().SelectedDisplayGroup();
		// Offered only for a ready group that is neither an InfoTag_t nor a MapDevice_t, and only
		// while neither an adventure nor a device is selected.
		return group.IsReady
			&& !( group is InfoTag_t )
			&& !Module1.IsAdventureSelected()
			&& !Module1.IsDeviceSelected()
			&& !( Module1.GetSelection().SelectedDisplayGroup() is MapDevice_t );
		} // CreateAdventureFromSelectedDisplayGroupVisible

	public void DisplayAdventureProperties()
		{
		DisplayGroup_t group = Module1.GetSelection().SelectedDisplayGroup();
		Adventure_t adventure = group as Adventure_t;
		if ( adventure != null )
			{
			// Prefers the properties dialog. An adventure without one but with editable data opens
			// the editor; otherwise, or for a non-adventure, nothing happens.
			if ( adventure.HasPropertiesDialog )
				{ Module1.GetDisplayGroupManager().ShowProperties( group ); }
			else if ( adventure.CanEditData )
				{ Module1.GetAdventureManager().Edit( adventure ); }
			} // if
		} // DisplayAdventureProperties

	public bool EditSelectedAdventureVisible()
		{
		Adventure_t adventure = Module1.GetSelection().SelectedDisplayGroup() as Adventure_t;
		return adventure != null && adventure.CanEditData;
		} // EditSelectedAdventureVisible

	/// <summary>
	/// The active track becomes the main track of the selected adventure.
	/// </summary>
	public unsafe void SetActiveTrackAsMainTrack()
		{
		Adventure_t adventure = Module1.GetSelection().SelectedDisplayGroup() as Adventure_t;
		// Both conditions must hold; a non-adventure selection or an unknown active track leaves
		// the main track unchanged.
		if ( adventure != null && Module1.GetActiveData().ActiveTrackIsKnown() )
			{ Module1.SetAdventureMainTrack( adventure.Adventure, Module1.GetActiveData().ActiveTrackId() ); }
		} // SetActiveTrackAsMainTrack

	public void EditAdventure( Adventure_t aAdventure )
		{ Module1.GetAdventureManager().Edit( aAdventure ); }

	public void PlayAdventure()
		{ Module1.GetAdventureModeController().StartAdventureMode(); }

	/// <summary>
	/// Enabled and visible share the same test, so the command is never shown disabled.
	/// </summary>
	public bool PlayAdventureEnabled()
		{ return Module1.IsSelectedAdventureReady(); }

	public bool PlayAdventureVisible()
		{ return Module1.IsSelectedAdventureReady(); }

	protected virtual void Dispose( bool aDisposing )
		{
		if ( aDisposing )
			{ DisposeManagedResources(); }
		} // Dispose

	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		} // Dispose
	} // AdventureEditor_t
} // bc
