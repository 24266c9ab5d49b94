/*
 * Edits six numbered slots, each a name box, a multi-line address box, a code box, a check box and
 * a save button, all found through Controls by a looked-up prefix plus the slot number 1 to 6.
 * Load fills the boxes from one query, checks the box of AppData.CurrentSiteId and frames that
 * slot with the highlight panel. Any text edit or check box click makes a control visible through
 * the name suffix of the sender, and a save button writes its slot back and can change the current
 * site. A timer shrinks and slides the info panel away after opening, and a button restores it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace miniMrp4
{
    public sealed partial class SlotEditorForm : Form
    {
        public SlotEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the six check boxes and checks only the sender, so they behave as one radio
        /// group; each of the six names must exist in Controls, or the cast yields null and the
        /// assignment throws.
        /// </summary>
        private void activeCheckBox_Click(Object sender, EventArgs args)
        {
            int index;
            for (index = 1; index < 7; index++)
            {
                ((CheckBox)Controls[TextLookup.Get(-690327111) + index]).Checked = false;
            }
            ((CheckBox)sender).Checked = true;
            index = ((CheckBox)sender).Name.IndexOf(TextLookup.Get(-690327134));
            if (index > -1)
            {
                string suffix = ((CheckBox)sender).Name.Substring(index, 2);
                Controls[TextLookup.Get(-690245767) + suffix].Visible = true;
            }
        }

        private void SlotEditorForm_Load(Object sender, EventArgs args)
        {
            // The panel's starting bounds are stored before the timer starts moving it, so the
            // show button can restore them.
            BackColor = AppData.BackgroundColor;
            infoPanelLocation = infoPanel.Location;
            infoPanelSize = infoPanel.Size;
            LoadSlots();
            // The designer sets Interval to 1500, so the first shrink step comes 1.5 seconds after
            // load.
            infoTimer.Enabled = true;
        }

        private void LoadSlots()
        {
            System.Data.Common.DbConnection connection = AppData.CreateConnection();
            System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
            connection.Open();
            command.CommandText = TextLookup.Get(-690229947);
            System.Data.Common.DbDataReader reader = command.ExecuteReader();
            int slot;
            string name;
            string address;
            string code;
            while (reader.Read())
            {
                // Slot numbers outside 1 to 6 are skipped, since no controls exist for them.
                slot = (int)AppData.ToNumber(reader[TextLookup.Get(-690229862)] + "");
                if (slot > 0 && slot < 7)
                {
                    name = reader[TextLookup.Get(-690247156)] + "";
                    // Eight fields are joined with the same looked-up separator; adding a reader
                    // value to a string turns DBNull into an empty string.
                    address = reader[TextLookup.Get(-690247041)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690247052)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690247063)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690247074)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690247085)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690229887)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690246995)] + TextLookup.Get(-690250052) + reader[TextLookup.Get(-690247017)];
                    code = reader[TextLookup.Get(-690246922)] + "";
                    ((TextBox)Controls[TextLookup.Get(-690327142) + slot]).Text = name;
                    ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Text = address;
                    ((TextBox)Controls[TextLookup.Get(-690327053) + slot]).Text = code;
                    ((Button)Controls[TextLookup.Get(-690327071) + slot]).Visible = false;
                }
            }
            connection.Close();

            ((CheckBox)Controls[TextLookup.Get(-690327111) + AppData.CurrentSiteId]).Checked = true;
            ((Button)Controls[TextLookup.Get(-690327071) + AppData.CurrentSiteId]).Visible = false;

            // The panel sits 3 pixels left of and above the slot's name box; the label goes 14
            // pixels above it, right-aligned to its right edge.
            activeHighlightPanel.Left = ((TextBox)Controls[TextLookup.Get(-690327142) + AppData.CurrentSiteId]).Left - 3;
            activeHighlightPanel.Top = ((TextBox)Controls[TextLookup.Get(-690327142) + AppData.CurrentSiteId]).Top - 3;
            activeLabel.Top = activeHighlightPanel.Top - 14;
            activeLabel.Left = activeHighlightPanel.Right - activeLabel.Width;
        }

        private void infoOkButton_Click(Object sender, EventArgs args)
        {
            // Restarts the shrink; after the first run Interval stays 10, so it begins at once.
            infoTimer.Enabled = true;
        }

        private void slotTextBox_TextChanged(Object sender, EventArgs args)
        {
            // Name edits, address edits and code edits all share this handler, which looks up a
            // control by the two characters starting at the match in the sender's name.
            int index = ((TextBox)sender).Name.IndexOf(TextLookup.Get(-690327134));
            if (index > -1)
            {
                string suffix = ((TextBox)sender).Name.Substring(index, 2);
                Controls[TextLookup.Get(-690245767) + suffix].Visible = true;
            }
        }

        private void saveButton_Click(Object sender, EventArgs args)
        {
            int index = ((Button)sender).Name.IndexOf(TextLookup.Get(-690327134));
            if (index > -1)
            {
                // The slot number is the single character right after the match in the button's
                // name.
                int slot = (int)AppData.ToNumber(((Button)sender).Name.Substring(index + 1, 1));
                ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Text += TextLookup.Get(-690299768);
                string name = Controls[TextLookup.Get(-690327142) + slot].Text;
                string line1 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(0).ToString();
                string line2 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(1).ToString();
                string line3 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(2).ToString();
                string line4 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(3).ToString();
                string line5 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(4).ToString();
                string line6 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(5).ToString();
                string line7 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(6).ToString();
                string line8 = ((TextBox)Controls[TextLookup.Get(-690327160) + slot]).Lines.GetValue(7).ToString();
                string code = Controls[TextLookup.Get(-690327053) + slot].Text;
                System.Data.Common.DbConnection connection = AppData.CreateConnection();
                System.Data.Common.DbCommand command = AppData.CreateCommand(connection);
                connection.Open();
                // Every text value goes through AppData.EscapeSql before it is concatenated into
                // the statement, and the slot number ends it.
                command.CommandText = TextLookup.Get(-690299663) + AppData.EscapeSql(name) + TextLookup.Get(-690327086) + AppData.EscapeSql(line1) + TextLookup.Get(-690327103) + AppData.EscapeSql(line2) + TextLookup.Get(-690325968) + AppData.EscapeSql(line3) + TextLookup.Get(-690325985) + AppData.EscapeSql(line4) + TextLookup.Get(-690326002) + AppData.EscapeSql(line5) + TextLookup.Get(-690325891) + AppData.EscapeSql(line6) + TextLookup.Get(-690325908) + AppData.EscapeSql(line7) + TextLookup.Get(-690325925) + AppData.EscapeSql(line8) + TextLookup.Get(-690325942) + AppData.EscapeSql(code) + TextLookup.Get(-690299589) + slot;
                // When the first statement affects no rows, a second statement built from the slot
                // and the same ten values runs instead.
                if (command.ExecuteNonQuery() < 1)
                {
                    command.CommandText = TextLookup.Get(-690325834) + slot + TextLookup.Get(-690242465) + AppData.EscapeSql(name) + TextLookup.Get(-690249318) + AppData.EscapeSql(line1) + TextLookup.Get(-690249318) + AppData.EscapeSql(line2) + TextLookup.Get(-690249318) + AppData.EscapeSql(line3) + TextLookup.Get(-690249318) + AppData.EscapeSql(line4) + TextLookup.Get(-690249318) + AppData.EscapeSql(line5) + TextLookup.Get(-690249318) + AppData.EscapeSql(line6) + TextLookup.Get(-690249318) + AppData.EscapeSql(line7) + TextLookup.Get(-690249318) + AppData.EscapeSql(line8) + TextLookup.Get(-690249318) + AppData.EscapeSql(code) + TextLookup.Get(-690242378);
                    command.ExecuteNonQuery();
                }
                connection.Close();


                ((Button)sender).Visible = false;

                if (((CheckBox)Controls[TextLookup.Get(-690327111) + slot]).Checked)
                {
                    // Saving a checked slot other than the current one makes it the current site
                    // and stores its code.
                    if (slot != AppData.CurrentSiteId)
                    {
                        AppData.SetCurrentSite(slot);
                        AppData.CurrentSiteCode = code;
                    }
                    activeHighlightPanel.Left = Controls[TextLookup.Get(-690327142) + slot].Left - 3;
                    activeHighlightPanel.Top = Controls[TextLookup.Get(-690327142) + slot].Top - 3;
                    activeLabel.Top = activeHighlightPanel.Top - 14;
                    activeLabel.Left = activeHighlightPanel.Right - activeLabel.Width;

                }

                // MultiSiteEnabled is only ever set to true here, for slots 2 to 6 with a
                // non-empty name.
                if (slot > 1 && name != string.Empty)
                {
                    AppData.MultiSiteEnabled = true;
                }
            }
        }

        private void closeButton_Click(Object sender, EventArgs args)
        {
            Close();
        }

        private void infoTimer_Tick(Object sender, EventArgs args)
        {
            // Each tick moves the panel 10 right and 18 down and shrinks it by 12 each way; from
            // Top 140 it passes 516 (526 minus 10) after 21 ticks, then width is 432 minus 252, so
            // 180.
            infoTimer.Interval = 10;
            infoPanel.Left += 10;
            infoPanel.Top += 18;
            infoPanel.Width -= 12;
            infoPanel.Height -= 12;
            if (infoPanel.Top > showInfoButton.Top - 10)
            {
                infoTimer.Enabled = false;
                infoPanel.Visible = false;
                showInfoButton.Visible = true;
            }
        }

        private void showInfoButton_Click(Object sender, EventArgs args)
        {
            showInfoButton.Visible = false;
            // Restores the bounds saved at load without starting the timer; the OK button starts
            // it again.
            infoPanel.Location = infoPanelLocation;
            infoPanel.Size = infoPanelSize;
            infoPanel.Visible = true;
        }


    }

}
