/*
 * Shows the given images in a scrolling panel, each in a 150-pixel box, and lets the user click
 * one to select it and then remove it. Each box stores its image's index in Images in its Tag.
 * Removing sets that entry to null instead of taking it out, so every other box's index still
 * points at its own image. The highlight follows the last box clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
    // Shows images (a row of four a line; a place may be empty) larger; one clicked may be taken out.
    // Images holds them as they are left, in their places.
    public class SulImageViewer : FormTemplate
    {
        private FlowLayoutPanel ImagesPanel;
        private Button buttonRemove;
        private Button buttonClose;
        private PictureBox mSelected;

        public List<Bitmap> Images { get; private set; }

        public SulImageViewer(List<Bitmap> pImages)
        {
            // A new list, so nulling entries here never changes the caller's list; the bitmaps
            // themselves are shared, not copied.
            Images = new List<Bitmap>(pImages);
            ImagesPanel = new FlowLayoutPanel { Name = "ImagesPanel", Location = new Point(12, 12), Size = new Size(660, 330), AutoScroll = true };
            buttonRemove = new Button { Name = "buttonRemove", Text = "Remove", Location = new Point(516, 350), Size = new Size(75, 23) };
            buttonClose = new Button { Name = "buttonClose", Text = "Close", Location = new Point(597, 350), Size = new Size(75, 23) };
            Controls.Add(ImagesPanel);
            Controls.Add(buttonRemove);
            Controls.Add(buttonClose);
            ClientSize = new Size(684, 385);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Images";
            buttonRemove.Click += new EventHandler(buttonRemove_Click);
            buttonClose.Click += new EventHandler(buttonClose_Click);

            for (int i = 0; i < Images.Count; i++)
            {
                // Tag = i ties the box to Images[i] for buttonRemove_Click; a null entry in
                // pImages just gives an empty box.
                PictureBox picture = new PictureBox { Name = "Image" + (i + 1), Size = new Size(150, 150), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Image = Images[i], Tag = i };
                picture.Click += new EventHandler(picture_Click);
                ImagesPanel.Controls.Add(picture);
            }
        }

        private void picture_Click(object sender, EventArgs e)
        {
            // Only one box is highlighted at a time: the previous one goes back to the control
            // colour first.
            if (mSelected != null)
                mSelected.BackColor = SystemColors.Control;
            mSelected = (PictureBox)sender;
            mSelected.BackColor = SystemColors.Highlight;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // A box already emptied stays selected, so pressing Remove again shows the message
            // instead of nulling the same entry twice.
            if (mSelected == null || mSelected.Image == null)
            {
                MessageBox.Show(this, "First select an image !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            mSelected.Image = null;
            // The entry is set to null, not removed, so the indices held by the other boxes stay
            // valid.
            Images[(int)mSelected.Tag] = null;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
