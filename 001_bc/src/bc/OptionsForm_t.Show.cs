using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class OptionsForm_t
    {
        /// <summary>
        /// An empty dialog: the panels come through AddPanel.
        /// </summary>
        public OptionsForm_t(ApplicationOptions_t aOptions)
        {
            mOptions = aOptions;
            mOptionButtons = new Dictionary<string, Button>();
            mOptionPanels = new Dictionary<string, OptionPanel_t>();
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog opened at the panel under the key (a key no panel has opens where
        /// AddPanel left it).
        /// </summary>
        public DialogResult ShowDialog(string aKey)
        {
            if (!string.IsNullOrEmpty(aKey) && mOptionPanels.ContainsKey(aKey) && !string.IsNullOrEmpty(mSelectedKey))
            {
                SwitchPanel(mSelectedKey, aKey);
            }
            return ShowDialog();
        }

        /// <summary>
        /// On OK every panel applies its edits; a panel that vetoes keeps the dialog open, shown.
        /// The options are saved once all have applied.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            foreach (KeyValuePair<string, OptionPanel_t> vPanel in mOptionPanels)
            {
                CancelEventArgs vArgs = new CancelEventArgs();
                vPanel.Value.UpdateAppOptions(mOptions, vArgs);
                if (vArgs.Cancel)
                {
                    SwitchPanel(mSelectedKey, vPanel.Key);
                    e.Cancel = true;
                    return;
                }
            }
            mOptions.Save();
        }
    }
}
