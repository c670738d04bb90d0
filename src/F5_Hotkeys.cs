using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Misterio
{
    partial class F5_Hotkeys : Form
    {
        #region Variables

        private Keys HotkeyOld;
        private Keys HotkeyNew;
        /// <summary>
        /// This is the Settings field name that links the "l_" label, the "tb_" textbox and the
        /// stored value.
        /// </summary>
        private string HotkeyName;

        #endregion

        #region Methods

        internal F5_Hotkeys()
        {
            InitializeComponent();

            // This runs after InitializeComponent so the textboxes exist, and before the
            // formatting loop so SelectAll covers the loaded text.
            LoadHotkeys();

            // Loop through Controls - NOT controls of subcontrols.
            foreach (Control item in Controls)
                // React only to TextBoxes.
                if (item.GetType() == typeof(RichTextBox))
                {
                    ((RichTextBox)item).SelectionAlignment = HorizontalAlignment.Center;
                    ((RichTextBox)item).SelectionProtected = true;
                    ((RichTextBox)item).SelectAll();
                    ((RichTextBox)item).SelectionColor = Color.Black;
                }
        }

        /// <summary>
        /// Modifier bits are masked off to index HotkeysNames, e.g. Ctrl+Shift+A gives "Ctrl +
        /// Shift + " plus HotkeysNames[(int)Keys.A]. Appending to a null string treats it as empty.
        /// </summary>
        private string KeyToText(Keys k)
        {
            // i.e. "Ctrl + Shift + A"
            string Text = null;

            if ((k & Keys.Control) == Keys.Control) { Text += "Ctrl + "; }
            if ((k & Keys.Shift) == Keys.Shift) { Text += "Shift + "; }
            if ((k & Keys.Alt) == Keys.Alt) { Text += "Alt + "; }

            // Remove modifiers from the Key
            return Text + Program.HotkeysNames[(int)k & ~(int)Keys.Control & ~(int)Keys.Shift & ~(int)Keys.Alt];
        }

        /// <summary>
        /// Every Keys field of Settings needs a control named "tb_" plus the field name, or the [0]
        /// index throws.
        /// </summary>
        private void LoadHotkeys()
        {
            // Loop through the fields of Settings
            foreach (FieldInfo f in typeof(Program.Settings).GetFields())
            {
                // Process only hotkeys
                if (f.FieldType == typeof(Keys))
                {
                    // Search the UI for textbox that corresponds to the hotkey and set the Text
                    Controls.Find("tb_" + f.Name, true)[0].Text = KeyToText((Keys)f.GetValue(Program.CurrentSettings));
                }
            }
        }

        /// <summary>
        /// Checking shrinks the box and unchecking widens it by the same amount, so the two events
        /// must alternate or the width drifts.
        /// </summary>
        private void Hotkey_CheckedChanged(object sender, EventArgs e)
        {
            // Remove the "l_" from the name
            HotkeyName = ((ImageButton)sender).Name.Remove(0, 2);

            // Find the corresponding textbox
            RichTextBox rb = (RichTextBox)Controls.Find("tb_" + HotkeyName, true)[0];

            // Enable the textbox and the Clear button
            rb.Enabled = ((ImageButton)sender).IsChecked;
            b_ClearHotkey.Visible = rb.Enabled;

            // Start listening for a new hotkey
            HotkeyNew = Keys.None;

            if (rb.Enabled)
            {
                // Focus sends the following key events to this box.
                rb.Focus();
                rb.SelectAll();

                // Remember current value
                HotkeyOld = (Keys)typeof(Program.Settings).GetField(HotkeyName).GetValue(Program.CurrentSettings);

                // Move the Clear button next to the textbox
                b_ClearHotkey.Top = rb.Top;

                // Make the Hotkey TextBox shorter
                rb.Width -= (b_ClearHotkey.Width + 1);
            }
            else
            {
                // Unchecking discards the remembered value.
                HotkeyOld = Keys.None;

                // Make the Hotkey TextBox wider
                rb.Width += (b_ClearHotkey.Width + 1);
            }

            // Redraw the UI - because I changed Width by hand.
            Invalidate();
        }

        #endregion

        #region Events

        private void b_ClearHotkey_Click(object sender, EventArgs e)
        {
            // Find the textbox with respect to the name and make it empty
            ((RichTextBox)Controls.Find("tb_" + HotkeyName, true)[0]).Text = null;

            // Reset the hotkey in CurrentSettings
            typeof(Program.Settings).GetField(HotkeyName).SetValue(Program.CurrentSettings, Keys.None);

            // Save settings
            Program.SaveSettings();

            // Uncheck the label
            ((ImageButton)Controls.Find("l_" + HotkeyName, true)[0]).IsChecked = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ((RichTextBox)Controls.Find("tb_" + timer.Tag.ToString(), true)[0]).SelectAll();
            ((RichTextBox)Controls.Find("tb_" + timer.Tag.ToString(), true)[0]).BackColor = SystemColors.Control;

            // Clearing Tag and stopping the timer makes each highlight last for one tick only.
            timer.Tag = null;
            timer.Stop();
        }

        /// <summary>
        /// 16, 17 and 18 are the Shift, Control and Alt key codes. A non-modifier key replaces
        /// HotkeyNew with KeyData, which already includes the modifiers being held. The code is read
        /// from KeyCode, as Mono's KeyValue carries the modifier bits too.
        /// </summary>
        private void RichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Mono still sends key events to a disabled box, as the box is after saving.
            if (!((RichTextBox)sender).Enabled) { return; }

            // Store keydata
            if ((int)e.KeyCode == 17) { HotkeyNew |= Keys.Control; }
            else if ((int)e.KeyCode == 16) { HotkeyNew |= Keys.Shift; }
            else if ((int)e.KeyCode == 18) { HotkeyNew |= Keys.Alt; }
            else { HotkeyNew = e.KeyData; }   // fill the rest with the non-modifier key

            ((RichTextBox)sender).Text = KeyToText(HotkeyNew);
        }

        private void RichTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (!((RichTextBox)sender).Enabled) { return; }

            // Once a non-modifier key is down the combination is whole, so a modifier let go
            // before that key stays in it.
            if ((HotkeyNew & Keys.KeyCode) != Keys.None && (int)e.KeyCode >= 16 && (int)e.KeyCode <= 18) { return; }

            // Remove the key pressed
            if ((int)e.KeyCode == 17) { HotkeyNew &= ~Keys.Control; }
            else if ((int)e.KeyCode == 16) { HotkeyNew &= ~Keys.Shift; }
            else if ((int)e.KeyCode == 18) { HotkeyNew &= ~Keys.Alt; }

            // If we release a non-modifier key, we have all modifiers stored properly.
            else
            {
                // Check for duplicates
                foreach (FieldInfo f in typeof(Program.Settings).GetFields())
                {
                    if (f.FieldType == typeof(Keys))
                    {
                        // Each Keys value holds the key plus its modifier bits, so Ctrl+A and
                        // Shift+A count as different hotkeys. The hotkey being edited is skipped
                        // so that it never conflicts with itself.
                        if (f.Name != HotkeyName && (Keys)f.GetValue(Program.CurrentSettings) == HotkeyNew)
                        {
                            ((RichTextBox)Controls.Find("tb_" + f.Name, true)[0]).SelectAll();
                            // The whole box is coloured: Mono draws no SelectionBackColor.
                            ((RichTextBox)Controls.Find("tb_" + f.Name, true)[0]).BackColor = Color.Red;

                            // Tag carries the conflicting field's name so timer_Tick can find its
                            // textbox and clear the red highlight after the 500 ms interval.
                            timer.Tag = f.Name;
                            timer.Start();

                            // The rejected combination is dropped and the box shows the stored
                            // value again, so nothing is saved.
                            HotkeyNew = Keys.None;
                            ((RichTextBox)sender).Text = KeyToText(HotkeyOld);
                            ((RichTextBox)sender).SelectAll();

                            return;
                        }
                    }
                }

                ((RichTextBox)sender).Text = KeyToText(HotkeyNew);
                ((RichTextBox)sender).SelectAll();
                ((RichTextBox)sender).SelectionColor = Color.Black;

                // Save into CurrentSettings
                typeof(Program.Settings).GetField(HotkeyName).SetValue(Program.CurrentSettings, HotkeyNew);

                // Save settings
                Program.SaveSettings();

                // Uncheck the label
                ((ImageButton)Controls.Find("l_" + HotkeyName, true)[0]).IsChecked = false;

                // Return here so the modifier-release handling below does not overwrite the saved
                // text.
                return;
            }


            // If at least one modifier remains - only one can be pressed at a time
            if (HotkeyNew != Keys.None)
            {
                // Change the text
                ((RichTextBox)sender).Text = KeyToText(HotkeyNew);

                return;
            }

            // If a modifier is released AND it was the last modifier held, we need reset the textBox's context
            ((RichTextBox)sender).Text = KeyToText(HotkeyOld);
            ((RichTextBox)sender).SelectAll();
        }

        private void RichTextBox_TextChanged(object sender, EventArgs e)
        {
            // Align text on the center - this price I pay for using RichTextBox.
            ((RichTextBox)sender).SelectionAlignment = HorizontalAlignment.Center;
        }

        #endregion

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            // The form has no system border, so borders are drawn here before the base Paint
            // handlers run.
            Program.DrawBorders(this, e);
            base.OnPaint(e);
        }

        #endregion
    }
}
