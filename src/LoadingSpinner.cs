/*
 * A square busy indicator that removes and disposes of itself once its timer fires. The
 * parameterless constructor shows the main spinner and Load centres the control on the mouse; the
 * other constructor shows the alternate picture and keeps the control at its own top-left. The
 * designer never enables the timer, so the control stays until SetIntervalSeconds runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class LoadingSpinner : UserControl
{
public LoadingSpinner()
{
InitializeComponent();
// Making the control 40x40 clips the alternate picture, which sits at x=46.
this.Width = this.Height;
alternatePicture.Visible = false;
}
public LoadingSpinner(bool anchorTopLeft)
{
InitializeComponent();
alternatePicture.Left = 0;
this.Width = this.Height;
spinnerPicture.Visible = false;
alternatePicture.Visible = true;
atTopLeft = true;
}
public void SetIntervalSeconds(byte seconds)
{
closeTimer.Enabled = false;
if (seconds < 1)
{
closeTimer.Interval = 1;
}
else
{
// A byte allows at most 255 seconds, which is 255000 ms.
closeTimer.Interval = seconds * 1000;
}
closeTimer.Enabled = true;
}
private void LoadingSpinner_Load(object sender, EventArgs e)
{
Point origin = new Point();
this.BringToFront();
if (atTopLeft)
{
this.Location = this.Parent.PointToClient(this.PointToScreen(origin));
}
else
{
this.Location = this.Parent.PointToClient(Control.MousePosition);
// Shifting by half the size (20 when the control is 40x40) centres it on the cursor.
this.Left = this.Left - (this.Width / 2);
this.Top = this.Top - (this.Height / 2);
}
}
private void CloseTimer_Tick(object sender, EventArgs e)
{
closeTimer.Enabled = false;
Application.UseWaitCursor = false;
this.Parent.Controls.Remove(this);
this.Dispose();
}
private void AlternatePicture_Click(object sender, EventArgs e)
{
}
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox spinnerPicture;
    private System.Windows.Forms.Timer closeTimer;
    private System.Windows.Forms.PictureBox alternatePicture;
    private bool atTopLeft;
}
