/*
 * Builds the Adventures drop-down from resources. Create and play go to the adventure editor, and
 * find goes to the find manager with a new adventure filter. The create and play items are enabled
 * afresh each time the drop-down opens.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The Adventures menu of the main menu strip: create an adventure from the selected data, find
	/// adventures, and play the selected one, each enabled as the adventure editor says on opening.
	/// </summary>
	internal class AdventuresMenu_t : ToolStripMenuItem
	{
		private ToolStripMenuItem mCreateAdventureMenuItem;
		private ToolStripMenuItem mFindAdventuresMenuItem;
		private ToolStripSeparator mAdventuresSeparator;
		private ToolStripMenuItem mPlayAdventureMenuItem;

		public AdventuresMenu_t()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventuresMenu_t));
			this.mCreateAdventureMenuItem = new ToolStripMenuItem();
			this.mFindAdventuresMenuItem = new ToolStripMenuItem();
			this.mAdventuresSeparator = new ToolStripSeparator();
			this.mPlayAdventureMenuItem = new ToolStripMenuItem();
			this.mCreateAdventureMenuItem.Name = "mCreateAdventureMenuItem";
			resources.ApplyResources(this.mCreateAdventureMenuItem, "mCreateAdventureMenuItem");
			this.mCreateAdventureMenuItem.Click += new EventHandler(this.HandleCreateAdventureClicked);
			this.mFindAdventuresMenuItem.Name = "mFindAdventuresMenuItem";
			resources.ApplyResources(this.mFindAdventuresMenuItem, "mFindAdventuresMenuItem");
			this.mFindAdventuresMenuItem.Click += new EventHandler(this.HandleFindAdventuresClicked);
			this.mAdventuresSeparator.Name = "mAdventuresSeparator";
			this.mPlayAdventureMenuItem.Name = "mPlayAdventureMenuItem";
			resources.ApplyResources(this.mPlayAdventureMenuItem, "mPlayAdventureMenuItem");
			this.mPlayAdventureMenuItem.Click += new EventHandler(this.HandlePlayAdventureClicked);
			this.DropDownItems.AddRange(new ToolStripItem[] {
			this.mCreateAdventureMenuItem,
			this.mFindAdventuresMenuItem,
			this.mAdventuresSeparator,
			this.mPlayAdventureMenuItem});
			this.DropDownOpening += new EventHandler(this.HandleOpening);
		}

		/// <summary>
		/// Enablement is checked on every opening rather than once, so it matches the editor's
		/// state at that moment.
		/// </summary>
		private void HandleOpening(object aSender, EventArgs aArgs)
		{
			this.mCreateAdventureMenuItem.Enabled = Module1.GetAdventureEditor().HasAdventureSources();
			this.mPlayAdventureMenuItem.Enabled = Module1.GetAdventureEditor().PlayAdventureEnabled();
		}

		private void HandleCreateAdventureClicked(object aSender, EventArgs aArgs)
		{
			Module1.GetAdventureEditor().CreateAdventure();
		}

		private void HandleFindAdventuresClicked(object aSender, EventArgs aArgs)
		{
			Module1.GetFindManager().Find(new AdventureFindFilter_t());
		}

		private void HandlePlayAdventureClicked(object aSender, EventArgs aArgs)
		{
			Module1.GetAdventureEditor().PlayAdventure();
		}
	}
}
