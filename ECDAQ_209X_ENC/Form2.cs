/*
 * Shows a 200-row table of compare positions and DO trigger flags for one device channel, and lets
 * the user edit one row at a time. The constructor builds the rows but reads only the first 16
 * entries from the device. Later entries are read lazily as the scroll handler works out how far
 * the view moved and fetches the rows that came into view. Clicking a row copies its values into
 * the text box and check box, and the Set button writes them back, updating the row only when the
 * device call returns 0. Device, channel and last scroll position live in static fields set at the
 * end of the constructor, so all open instances share them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ECDAQ_209X_ENC
{
    public class Form2 : Form
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCmpPos;
        private System.Windows.Forms.CheckBox chkDoTrig;
        private System.Windows.Forms.Button btnSetArray;
        /// <summary>
        /// Its Scroll event drives the lazy device reads.
        /// </summary>
        private MyListView lstV_ArrayData;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so every Form2 instance shares these values. The click and scroll handlers read
        /// the device and channel from here, not from the constructor arguments. vPrevScrollPos is
        /// the top row index at the last scroll.
        /// </summary>
        public class Variables
        {
            public static ushort DeviceNo; 
            public static ushort wChNo; 
            public static int vScrollPos;
            public static int vPrevScrollPos;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.textCmpPos = new System.Windows.Forms.TextBox();
            this.chkDoTrig = new System.Windows.Forms.CheckBox();
            this.btnSetArray = new System.Windows.Forms.Button();
            this.lstV_ArrayData = new MyListView();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(421, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 15);
            this.label2.TabIndex = 10;
            this.label2.Text = "Compare Position";
            // 
            // textCmpPos
            // 
            this.textCmpPos.Location = new System.Drawing.Point(424, 39);
            this.textCmpPos.Name = "textCmpPos";
            this.textCmpPos.Size = new System.Drawing.Size(100, 25);
            this.textCmpPos.TabIndex = 11;
            // 
            // chkDoTrig
            // 
            this.chkDoTrig.AutoSize = true;
            this.chkDoTrig.Location = new System.Drawing.Point(427, 83);
            this.chkDoTrig.Name = "chkDoTrig";
            this.chkDoTrig.Size = new System.Drawing.Size(91, 19);
            this.chkDoTrig.TabIndex = 12;
            this.chkDoTrig.Text = "DO trigger";
            this.chkDoTrig.UseVisualStyleBackColor = true;
            // 
            // btnSetArray
            // 
            this.btnSetArray.Location = new System.Drawing.Point(424, 120);
            this.btnSetArray.Name = "btnSetArray";
            this.btnSetArray.Size = new System.Drawing.Size(91, 28);
            this.btnSetArray.TabIndex = 13;
            this.btnSetArray.Text = "Set";
            this.btnSetArray.UseVisualStyleBackColor = true;
            this.btnSetArray.Click += new System.EventHandler(this.btnSetArray_Click);
            // 
            // lstV_ArrayData
            // 
            this.lstV_ArrayData.FullRowSelect = true;
            this.lstV_ArrayData.HideSelection = false;
            this.lstV_ArrayData.Location = new System.Drawing.Point(12, 12);
            this.lstV_ArrayData.Name = "lstV_ArrayData";
            this.lstV_ArrayData.Size = new System.Drawing.Size(395, 333);
            this.lstV_ArrayData.TabIndex = 0;
            this.lstV_ArrayData.UseCompatibleStateImageBehavior = false;
            this.lstV_ArrayData.View = System.Windows.Forms.View.List;
            this.lstV_ArrayData.Scroll += new System.EventHandler(this.OnScroll);
            this.lstV_ArrayData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstV_ArrayData_KeyDown);
            this.lstV_ArrayData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstV_ArrayData_MouseClick);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 357);
            this.Controls.Add(this.btnSetArray);
            this.Controls.Add(this.chkDoTrig);
            this.Controls.Add(this.textCmpPos);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstV_ArrayData);
            this.Name = "Form2";
            this.Text = "Array Compare List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form2(ushort DeviceNo, ushort wChNo)
        {
            InitializeComponent();
            // The designer sets List view, but Details is needed for the three columns to appear.
            lstV_ArrayData.View = System.Windows.Forms.View.Details;
            lstV_ArrayData.Columns.Add("Index");
            lstV_ArrayData.Columns.Add("Compare Position");
            lstV_ArrayData.Columns.Add("DO Trigger");
            // Widths are fractions of the control width, so a width of 395 gives 79, 158 and 118
            // pixels.
            lstV_ArrayData.Columns[0].Width = (int)(lstV_ArrayData.Width * 0.2);
            lstV_ArrayData.Columns[1].Width = (int)(lstV_ArrayData.Width * 0.4);
            lstV_ArrayData.Columns[2].Width = (int)(lstV_ArrayData.Width * 0.3);
            lstV_ArrayData.BeginUpdate();
            for (ushort i = 0; i < 200; i++)
            {
                // Key and text are both the index as a string, so the next two lines find the new
                // row by key. The two empty subitems hold the position and the trigger.
                lstV_ArrayData.Items.Add(i.ToString("D"),     // Key
                                         i.ToString("D"),     // Text
                                         0);          // Image 
                lstV_ArrayData.Items[i.ToString("D")].SubItems.Add(""); 
                lstV_ArrayData.Items[i.ToString("D")].SubItems.Add(""); 
            }
            lstV_ArrayData.EndUpdate();
            String strVal; 
            ushort wRes = 0; 
            int nCmpData = 0; 
            ushort wTrigEn = 0;
            // Only entries 0 to 15 are read here, and rows 16 to 199 stay blank until scrolled
            // into view. A failed read leaves its row blank.
            for (ushort i = 0; i < 16; i++)
            {
                wRes = ECATDAQ_Ns.ECATDAQ.ECDAQ_GetArrCmpPosTrigger(DeviceNo, wChNo, i, ref nCmpData, ref wTrigEn);
                if (wRes == 0)
                { 
                    strVal = nCmpData.ToString("D");
                    lstV_ArrayData.Items[i].SubItems[1].Text = strVal; 
                    strVal = wTrigEn.ToString("D"); 
                    lstV_ArrayData.Items[i].SubItems[2].Text = strVal;  
                }
            }
            // Selecting row 0 lets Set work before any click.
            lstV_ArrayData.Items[0].Selected = true;

            GetCmpPosToWidget(0);
            Variables.vScrollPos = 0;
            Variables.vPrevScrollPos = 0;
            // Stored after the reads above, which use the arguments directly.
            Variables.DeviceNo = DeviceNo;
            Variables.wChNo = wChNo;

        }
        /// <summary>
        /// Copies a row's text into the edit widgets. A negative index does nothing.
        /// </summary>
        public void GetCmpPosToWidget(int index)
        {
            if (index < 0) return;

            textCmpPos.Text = lstV_ArrayData.Items[index].SubItems[1].Text;
            String strVal = lstV_ArrayData.Items[index].SubItems[2].Text;
            // A blank, not yet read row gives an empty text box and an unchecked box, since only
            // the exact text "1" checks it.
            if (strVal == "1")
                chkDoTrig.Checked = true;
            else
                chkDoTrig.Checked = false; 
         
        }
        /// <summary>
        /// Sends the text box value and check box state to the device entry at the selected row's
        /// index.
        /// </summary>
        private void btnSetArray_Click(object sender, System.EventArgs e)
        {
            String strVal;
            int nPos;
            ushort wError = 0; 
            ushort wTrigEn = 0; 
            ushort wIndex = 0;
            strVal = textCmpPos.Text;
            // The text must parse as an int, and a row must be selected, before anything is sent
            // to the device.
            if (!Int32.TryParse(strVal, out nPos) || lstV_ArrayData.SelectedItems.Count == 0)
                return;
            if (chkDoTrig.Checked)
                wTrigEn = 1;
            else
                wTrigEn = 0;
            wIndex = (ushort)lstV_ArrayData.SelectedItems[0].Index;
            wError = ECATDAQ_Ns.ECATDAQ.ECDAQ_SetArrCmpPosTrigger(Variables.DeviceNo, Variables.wChNo, wIndex, nPos, wTrigEn);
            if (wError == 0)
            {
                // The row keeps the text as typed, so "+12" is written as 12 but shown as "+12".
                lstV_ArrayData.Items[wIndex].SubItems[1].Text = strVal;
                if (wTrigEn == 1)
                    lstV_ArrayData.Items[wIndex].SubItems[2].Text = "1";
                else
                    lstV_ArrayData.Items[wIndex].SubItems[2].Text = "0";
            }
        }
        /// <summary>
        /// Reads only the rows a scroll exposed, taking the window as the 16 rows starting at
        /// nScrollPos. Moving down by n reads the last min(n,16) rows of the window, so going from
        /// 0 to 5 reads rows 20 down to 16. Moving up by n reads the first min(n,16) rows, so going
        /// from 20 to 17 reads rows 17, 18 and 19. A jump of more than 16 reads the whole new
        /// window once.
        /// </summary>
        private void UpdateCmpData(int nScrollPos)
        {
            String strVal;
            ushort wError = 0;
            ushort wLen = 0;
            ushort wIndex = 0;
            int nCmpPos = 0;
            ushort wTrigEn = 0;

            int nLen = nScrollPos - Variables.vPrevScrollPos;
            int i; 
            if (nLen > 0)
            {
                wLen = 0;
                if (nLen > 16) wLen = 16;
                else wLen = (ushort)nLen;
                for (i = 0; i < wLen; i++)
                {
                    wIndex = (ushort)(nScrollPos + 15 - i);
                    wError = ECATDAQ_Ns.ECATDAQ.ECDAQ_GetArrCmpPosTrigger(Variables.DeviceNo, Variables.wChNo, wIndex, ref nCmpPos, ref wTrigEn);
                    if (wError == 0)
                    {
                        strVal = nCmpPos.ToString("D");
                        lstV_ArrayData.Items[wIndex].SubItems[1].Text = strVal;
                        strVal = wTrigEn.ToString("D");
                        lstV_ArrayData.Items[wIndex].SubItems[2].Text = strVal;
                    }
                }
            }
            else if (nLen<0)
            {
                wLen = 0;
                if (nLen< -16) wLen = 16;
                else wLen = (ushort)(-nLen);
                for (i = 0; i < wLen; i++)
                {
                    wIndex = (ushort)(nScrollPos + i);
                    wError = ECATDAQ_Ns.ECATDAQ.ECDAQ_GetArrCmpPosTrigger(Variables.DeviceNo, Variables.wChNo, wIndex, ref nCmpPos, ref wTrigEn);
                    if (wError == 0)
                    {
                        strVal = nCmpPos.ToString("D");
                        lstV_ArrayData.Items[wIndex].SubItems[1].Text = strVal;
                        strVal = wTrigEn.ToString("D");
                        lstV_ArrayData.Items[wIndex].SubItems[2].Text = strVal;
                    }
                }
            }
            // Recorded even when nothing moved, so the next scroll is measured from here.
            Variables.vPrevScrollPos = nScrollPos;
        }
        private void OnScroll(object sender, System.EventArgs e)
        {
            // The row under client point (0, 40) is taken as the top visible row, and its text,
            // which is its index, becomes the scroll position.
            if (lstV_ArrayData.GetItemAt(0, 40).Text != null)
            {
                int nVal = Convert.ToInt32(lstV_ArrayData.GetItemAt(0, 40).Text);
                UpdateCmpData(nVal); 
            }
        }
        private void lstV_ArrayData_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press on the list is marked handled.
            e.Handled = true;
        }

        private void lstV_ArrayData_MouseClick(object sender, MouseEventArgs e)
        {
            // A ctrl-click on the selected row leaves nothing selected.
            if (lstV_ArrayData.SelectedItems.Count > 0)
                GetCmpPosToWidget(lstV_ArrayData.SelectedItems[0].Index);
        }
         
    }

  
}
