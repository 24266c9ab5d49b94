partial class LoadingSpinner
{
protected override void Dispose(bool disposing)
{
if (disposing && components != null)
{
components.Dispose();
}
base.Dispose(disposing);
}
private void InitializeComponent()
{
components = new System.ComponentModel.Container();
closeTimer = new System.Windows.Forms.Timer(components);
alternatePicture = new System.Windows.Forms.PictureBox();
spinnerPicture = new System.Windows.Forms.PictureBox();
((System.ComponentModel.ISupportInitialize)alternatePicture).BeginInit();
((System.ComponentModel.ISupportInitialize)spinnerPicture).BeginInit();
this.SuspendLayout();
closeTimer.Interval = 1;
closeTimer.Tick += new System.EventHandler(CloseTimer_Tick);
alternatePicture.Image = ImageResources.SpinnerAlternateImage();
alternatePicture.Location = new System.Drawing.Point(46, 0);
alternatePicture.Name = TextLookup.Get(-690317479);
alternatePicture.Size = new System.Drawing.Size(40, 40);
alternatePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
alternatePicture.TabIndex = 1;
alternatePicture.TabStop = false;
alternatePicture.Click += new System.EventHandler(AlternatePicture_Click);
spinnerPicture.Image = ImageResources.SpinnerImage();
spinnerPicture.Location = new System.Drawing.Point(0, 0);
spinnerPicture.Name = TextLookup.Get(-690317492);
spinnerPicture.Size = new System.Drawing.Size(40, 40);
spinnerPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
spinnerPicture.TabIndex = 0;
spinnerPicture.TabStop = false;
this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
this.Controls.Add(alternatePicture);
this.Controls.Add(spinnerPicture);
this.DoubleBuffered = true;
this.Name = TextLookup.Get(-690317377);
this.Size = new System.Drawing.Size(95, 40);
Load += new System.EventHandler(LoadingSpinner_Load);
((System.ComponentModel.ISupportInitialize)alternatePicture).EndInit();
((System.ComponentModel.ISupportInitialize)spinnerPicture).EndInit();
this.ResumeLayout(false);
}
}
