namespace miniMrp4
{
    sealed partial class SlotEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlotEditorForm));
            this.infoPanel = new System.Windows.Forms.Panel();
            this.infoInnerPanel = new System.Windows.Forms.Panel();
            this.infoOkButton = new System.Windows.Forms.Button();
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.infoTitleLabel = new System.Windows.Forms.Label();
            this.saveButton2 = new System.Windows.Forms.Button();
            this.codeTextBox2 = new System.Windows.Forms.TextBox();
            this.activeCheckBox2 = new System.Windows.Forms.CheckBox();
            this.codeTextBox6 = new System.Windows.Forms.TextBox();
            this.codeTextBox4 = new System.Windows.Forms.TextBox();
            this.codeTextBox5 = new System.Windows.Forms.TextBox();
            this.codeTextBox3 = new System.Windows.Forms.TextBox();
            this.codeTextBox1 = new System.Windows.Forms.TextBox();
            this.activeLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.saveButton6 = new System.Windows.Forms.Button();
            this.saveButton4 = new System.Windows.Forms.Button();
            this.nameTextBox2 = new System.Windows.Forms.TextBox();
            this.saveButton5 = new System.Windows.Forms.Button();
            this.saveButton3 = new System.Windows.Forms.Button();
            this.saveButton1 = new System.Windows.Forms.Button();
            this.slotLabel1 = new System.Windows.Forms.Label();
            this.slotLabel4 = new System.Windows.Forms.Label();
            this.nameTextBox1 = new System.Windows.Forms.TextBox();
            this.slotLabel6 = new System.Windows.Forms.Label();
            this.addressTextBox1 = new System.Windows.Forms.TextBox();
            this.slotLabel5 = new System.Windows.Forms.Label();
            this.slotLabel3 = new System.Windows.Forms.Label();
            this.addressTextBox2 = new System.Windows.Forms.TextBox();
            this.slotLabel2 = new System.Windows.Forms.Label();
            this.nameTextBox3 = new System.Windows.Forms.TextBox();
            this.addressTextBox3 = new System.Windows.Forms.TextBox();
            this.activeCheckBox4 = new System.Windows.Forms.CheckBox();
            this.nameTextBox4 = new System.Windows.Forms.TextBox();
            this.activeCheckBox6 = new System.Windows.Forms.CheckBox();
            this.addressTextBox4 = new System.Windows.Forms.TextBox();
            this.nameTextBox5 = new System.Windows.Forms.TextBox();
            this.activeCheckBox1 = new System.Windows.Forms.CheckBox();
            this.addressTextBox5 = new System.Windows.Forms.TextBox();
            this.activeCheckBox3 = new System.Windows.Forms.CheckBox();
            this.nameTextBox6 = new System.Windows.Forms.TextBox();
            this.activeCheckBox5 = new System.Windows.Forms.CheckBox();
            this.addressTextBox6 = new System.Windows.Forms.TextBox();
            this.activeHighlightPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.showInfoButton = new System.Windows.Forms.Button();
            this.infoTimer = new System.Windows.Forms.Timer(this.components);
            this.codeLabel1 = new System.Windows.Forms.Label();
            this.codeLabel3 = new System.Windows.Forms.Label();
            this.codeLabel5 = new System.Windows.Forms.Label();
            this.codeLabel2 = new System.Windows.Forms.Label();
            this.codeLabel4 = new System.Windows.Forms.Label();
            this.codeLabel6 = new System.Windows.Forms.Label();
            this.infoPanel.SuspendLayout();
            this.infoInnerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            this.infoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(138)))), ((int)(((byte)(199)))));
            this.infoPanel.Controls.Add(this.infoInnerPanel);
            this.infoPanel.Controls.Add(this.infoTitleLabel);
            this.infoPanel.Location = new System.Drawing.Point(159, 140);
            this.infoPanel.Name = TextLookup.Get(-690352764);
            this.infoPanel.Size = new System.Drawing.Size(432, 287);
            this.infoPanel.TabIndex = 101;
            // 
            // infoInnerPanel
            // 
            this.infoInnerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.infoInnerPanel.Controls.Add(this.infoOkButton);
            this.infoInnerPanel.Controls.Add(this.infoTextLabel);
            this.infoInnerPanel.Location = new System.Drawing.Point(3, 20);
            this.infoInnerPanel.Name = TextLookup.Get(-690269993);
            this.infoInnerPanel.Size = new System.Drawing.Size(426, 264);
            this.infoInnerPanel.TabIndex = 57;
            // 
            // infoOkButton
            // 
            this.infoOkButton.Location = new System.Drawing.Point(344, 232);
            this.infoOkButton.Name = TextLookup.Get(-690352659);
            this.infoOkButton.Size = new System.Drawing.Size(55, 24);
            this.infoOkButton.TabIndex = 52;
            this.infoOkButton.Text = TextLookup.Get(-690235051);
            this.infoOkButton.UseVisualStyleBackColor = true;
            this.infoOkButton.Click += new System.EventHandler(this.infoOkButton_Click);
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(9, 21);
            this.infoTextLabel.Name = TextLookup.Get(-690245039);
            this.infoTextLabel.Size = new System.Drawing.Size(408, 211);
            this.infoTextLabel.TabIndex = 53;
            this.infoTextLabel.Text = resources.GetString(TextLookup.Get(-690341681));
            // 
            // infoTitleLabel
            // 
            this.infoTitleLabel.AutoSize = true;
            this.infoTitleLabel.ForeColor = System.Drawing.Color.White;
            this.infoTitleLabel.Location = new System.Drawing.Point(0, 4);
            this.infoTitleLabel.Name = TextLookup.Get(-690245684);
            this.infoTitleLabel.Size = new System.Drawing.Size(129, 13);
            this.infoTitleLabel.TabIndex = 56;
            this.infoTitleLabel.Text = TextLookup.Get(-690352680);
            // 
            // saveButton2
            // 
            this.saveButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton2.Location = new System.Drawing.Point(698, 140);
            this.saveButton2.Name = TextLookup.Get(-690326983);
            this.saveButton2.Size = new System.Drawing.Size(41, 24);
            this.saveButton2.TabIndex = 111;
            this.saveButton2.Text = TextLookup.Get(-690245781);
            this.saveButton2.UseVisualStyleBackColor = false;
            this.saveButton2.Visible = false;
            this.saveButton2.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // codeTextBox2
            // 
            this.codeTextBox2.Location = new System.Drawing.Point(639, 26);
            this.codeTextBox2.Name = TextLookup.Get(-690326999);
            this.codeTextBox2.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox2.TabIndex = 4;
            this.codeTextBox2.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox2
            // 
            this.activeCheckBox2.AutoSize = true;
            this.activeCheckBox2.Location = new System.Drawing.Point(698, 26);
            this.activeCheckBox2.Name = TextLookup.Get(-690327018);
            this.activeCheckBox2.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox2.TabIndex = 98;
            this.activeCheckBox2.UseVisualStyleBackColor = true;
            this.activeCheckBox2.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // codeTextBox6
            // 
            this.codeTextBox6.Location = new System.Drawing.Point(639, 366);
            this.codeTextBox6.Name = TextLookup.Get(-690326914);
            this.codeTextBox6.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox6.TabIndex = 16;
            this.codeTextBox6.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // codeTextBox4
            // 
            this.codeTextBox4.Location = new System.Drawing.Point(639, 196);
            this.codeTextBox4.Name = TextLookup.Get(-690326933);
            this.codeTextBox4.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox4.TabIndex = 10;
            this.codeTextBox4.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // codeTextBox5
            // 
            this.codeTextBox5.Location = new System.Drawing.Point(260, 366);
            this.codeTextBox5.Name = TextLookup.Get(-690326952);
            this.codeTextBox5.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox5.TabIndex = 13;
            this.codeTextBox5.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // codeTextBox3
            // 
            this.codeTextBox3.Location = new System.Drawing.Point(260, 196);
            this.codeTextBox3.Name = TextLookup.Get(-690326971);
            this.codeTextBox3.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox3.TabIndex = 7;
            this.codeTextBox3.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // codeTextBox1
            // 
            this.codeTextBox1.Location = new System.Drawing.Point(260, 26);
            this.codeTextBox1.Name = TextLookup.Get(-690326862);
            this.codeTextBox1.Size = new System.Drawing.Size(53, 20);
            this.codeTextBox1.TabIndex = 1;
            this.codeTextBox1.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeLabel
            // 
            this.activeLabel.AutoSize = true;
            this.activeLabel.Location = new System.Drawing.Point(529, 9);
            this.activeLabel.Name = TextLookup.Get(-690326881);
            this.activeLabel.Size = new System.Drawing.Size(163, 13);
            this.activeLabel.TabIndex = 82;
            this.activeLabel.Text = TextLookup.Get(-690326898);
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Location = new System.Drawing.Point(38, 87);
            this.hintLabel.Name = TextLookup.Get(-690244665);
            this.hintLabel.Size = new System.Drawing.Size(253, 13);
            this.hintLabel.TabIndex = 114;
            this.hintLabel.Text = TextLookup.Get(-690326809);
            this.hintLabel.Visible = false;
            // 
            // saveButton6
            // 
            this.saveButton6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton6.Location = new System.Drawing.Point(698, 480);
            this.saveButton6.Name = TextLookup.Get(-690326737);
            this.saveButton6.Size = new System.Drawing.Size(41, 24);
            this.saveButton6.TabIndex = 113;
            this.saveButton6.Text = TextLookup.Get(-690245781);
            this.saveButton6.UseVisualStyleBackColor = false;
            this.saveButton6.Visible = false;
            this.saveButton6.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveButton4
            // 
            this.saveButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton4.Location = new System.Drawing.Point(698, 310);
            this.saveButton4.Name = TextLookup.Get(-690326753);
            this.saveButton4.Size = new System.Drawing.Size(41, 24);
            this.saveButton4.TabIndex = 112;
            this.saveButton4.Text = TextLookup.Get(-690245781);
            this.saveButton4.UseVisualStyleBackColor = false;
            this.saveButton4.Visible = false;
            this.saveButton4.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // nameTextBox2
            // 
            this.nameTextBox2.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox2.Location = new System.Drawing.Point(386, 26);
            this.nameTextBox2.Name = TextLookup.Get(-690326769);
            this.nameTextBox2.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox2.TabIndex = 3;
            this.nameTextBox2.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // saveButton5
            // 
            this.saveButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton5.Location = new System.Drawing.Point(319, 480);
            this.saveButton5.Name = TextLookup.Get(-690326660);
            this.saveButton5.Size = new System.Drawing.Size(41, 24);
            this.saveButton5.TabIndex = 110;
            this.saveButton5.Text = TextLookup.Get(-690245781);
            this.saveButton5.UseVisualStyleBackColor = false;
            this.saveButton5.Visible = false;
            this.saveButton5.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveButton3
            // 
            this.saveButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton3.Location = new System.Drawing.Point(319, 310);
            this.saveButton3.Name = TextLookup.Get(-690326676);
            this.saveButton3.Size = new System.Drawing.Size(41, 24);
            this.saveButton3.TabIndex = 109;
            this.saveButton3.Text = TextLookup.Get(-690245781);
            this.saveButton3.UseVisualStyleBackColor = false;
            this.saveButton3.Visible = false;
            this.saveButton3.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveButton1
            // 
            this.saveButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.saveButton1.Location = new System.Drawing.Point(319, 140);
            this.saveButton1.Name = TextLookup.Get(-690326692);
            this.saveButton1.Size = new System.Drawing.Size(41, 24);
            this.saveButton1.TabIndex = 108;
            this.saveButton1.Text = TextLookup.Get(-690245781);
            this.saveButton1.UseVisualStyleBackColor = false;
            this.saveButton1.Visible = false;
            this.saveButton1.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // slotLabel1
            // 
            this.slotLabel1.AutoSize = true;
            this.slotLabel1.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel1.Location = new System.Drawing.Point(7, 9);
            this.slotLabel1.Name = TextLookup.Get(-690326708);
            this.slotLabel1.Size = new System.Drawing.Size(64, 13);
            this.slotLabel1.TabIndex = 102;
            this.slotLabel1.Text = TextLookup.Get(-690326594);
            // 
            // slotLabel4
            // 
            this.slotLabel4.AutoSize = true;
            this.slotLabel4.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel4.Location = new System.Drawing.Point(386, 179);
            this.slotLabel4.Name = TextLookup.Get(-690269429);
            this.slotLabel4.Size = new System.Drawing.Size(64, 13);
            this.slotLabel4.TabIndex = 107;
            this.slotLabel4.Text = TextLookup.Get(-690326612);
            // 
            // nameTextBox1
            // 
            this.nameTextBox1.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox1.Location = new System.Drawing.Point(7, 26);
            this.nameTextBox1.Name = TextLookup.Get(-690326630);
            this.nameTextBox1.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox1.TabIndex = 0;
            this.nameTextBox1.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // slotLabel6
            // 
            this.slotLabel6.AutoSize = true;
            this.slotLabel6.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel6.Location = new System.Drawing.Point(386, 349);
            this.slotLabel6.Name = TextLookup.Get(-690245495);
            this.slotLabel6.Size = new System.Drawing.Size(64, 13);
            this.slotLabel6.TabIndex = 106;
            this.slotLabel6.Text = TextLookup.Get(-690326649);
            // 
            // addressTextBox1
            // 
            this.addressTextBox1.Location = new System.Drawing.Point(7, 49);
            this.addressTextBox1.Multiline = true;
            this.addressTextBox1.Name = TextLookup.Get(-690326539);
            this.addressTextBox1.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox1.TabIndex = 2;
            this.addressTextBox1.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // slotLabel5
            // 
            this.slotLabel5.AutoSize = true;
            this.slotLabel5.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel5.Location = new System.Drawing.Point(7, 349);
            this.slotLabel5.Name = TextLookup.Get(-690269333);
            this.slotLabel5.Size = new System.Drawing.Size(64, 13);
            this.slotLabel5.TabIndex = 105;
            this.slotLabel5.Text = TextLookup.Get(-690326561);
            // 
            // slotLabel3
            // 
            this.slotLabel3.AutoSize = true;
            this.slotLabel3.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel3.Location = new System.Drawing.Point(7, 179);
            this.slotLabel3.Name = TextLookup.Get(-690269356);
            this.slotLabel3.Size = new System.Drawing.Size(64, 13);
            this.slotLabel3.TabIndex = 104;
            this.slotLabel3.Text = TextLookup.Get(-690326579);
            // 
            // addressTextBox2
            // 
            this.addressTextBox2.Location = new System.Drawing.Point(386, 49);
            this.addressTextBox2.Multiline = true;
            this.addressTextBox2.Name = TextLookup.Get(-690327493);
            this.addressTextBox2.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox2.TabIndex = 5;
            this.addressTextBox2.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // slotLabel2
            // 
            this.slotLabel2.AutoSize = true;
            this.slotLabel2.BackColor = System.Drawing.Color.Transparent;
            this.slotLabel2.Location = new System.Drawing.Point(386, 9);
            this.slotLabel2.Name = TextLookup.Get(-690302944);
            this.slotLabel2.Size = new System.Drawing.Size(64, 13);
            this.slotLabel2.TabIndex = 103;
            this.slotLabel2.Text = TextLookup.Get(-690327515);
            // 
            // nameTextBox3
            // 
            this.nameTextBox3.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox3.Location = new System.Drawing.Point(7, 196);
            this.nameTextBox3.Name = TextLookup.Get(-690327533);
            this.nameTextBox3.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox3.TabIndex = 6;
            this.nameTextBox3.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // addressTextBox3
            // 
            this.addressTextBox3.Location = new System.Drawing.Point(7, 219);
            this.addressTextBox3.Multiline = true;
            this.addressTextBox3.Name = TextLookup.Get(-690327552);
            this.addressTextBox3.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox3.TabIndex = 8;
            this.addressTextBox3.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox4
            // 
            this.activeCheckBox4.AutoSize = true;
            this.activeCheckBox4.Location = new System.Drawing.Point(698, 197);
            this.activeCheckBox4.Name = TextLookup.Get(-690327446);
            this.activeCheckBox4.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox4.TabIndex = 100;
            this.activeCheckBox4.UseVisualStyleBackColor = true;
            this.activeCheckBox4.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // nameTextBox4
            // 
            this.nameTextBox4.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox4.Location = new System.Drawing.Point(386, 196);
            this.nameTextBox4.Name = TextLookup.Get(-690327470);
            this.nameTextBox4.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox4.TabIndex = 9;
            this.nameTextBox4.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox6
            // 
            this.activeCheckBox6.AutoSize = true;
            this.activeCheckBox6.Location = new System.Drawing.Point(698, 366);
            this.activeCheckBox6.Name = TextLookup.Get(-690327361);
            this.activeCheckBox6.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox6.TabIndex = 99;
            this.activeCheckBox6.UseVisualStyleBackColor = true;
            this.activeCheckBox6.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // addressTextBox4
            // 
            this.addressTextBox4.Location = new System.Drawing.Point(386, 219);
            this.addressTextBox4.Multiline = true;
            this.addressTextBox4.Name = TextLookup.Get(-690327385);
            this.addressTextBox4.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox4.TabIndex = 11;
            this.addressTextBox4.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // nameTextBox5
            // 
            this.nameTextBox5.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox5.Location = new System.Drawing.Point(7, 366);
            this.nameTextBox5.Name = TextLookup.Get(-690327407);
            this.nameTextBox5.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox5.TabIndex = 12;
            this.nameTextBox5.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox1
            // 
            this.activeCheckBox1.AutoSize = true;
            this.activeCheckBox1.Location = new System.Drawing.Point(319, 26);
            this.activeCheckBox1.Name = TextLookup.Get(-690327298);
            this.activeCheckBox1.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox1.TabIndex = 97;
            this.activeCheckBox1.UseVisualStyleBackColor = true;
            this.activeCheckBox1.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // addressTextBox5
            // 
            this.addressTextBox5.Location = new System.Drawing.Point(7, 389);
            this.addressTextBox5.Multiline = true;
            this.addressTextBox5.Name = TextLookup.Get(-690327322);
            this.addressTextBox5.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox5.TabIndex = 14;
            this.addressTextBox5.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox3
            // 
            this.activeCheckBox3.AutoSize = true;
            this.activeCheckBox3.Location = new System.Drawing.Point(319, 196);
            this.activeCheckBox3.Name = TextLookup.Get(-690327344);
            this.activeCheckBox3.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox3.TabIndex = 96;
            this.activeCheckBox3.UseVisualStyleBackColor = true;
            this.activeCheckBox3.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // nameTextBox6
            // 
            this.nameTextBox6.Font = new System.Drawing.Font(TextLookup.Get(-690244811), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox6.Location = new System.Drawing.Point(386, 366);
            this.nameTextBox6.Name = TextLookup.Get(-690327240);
            this.nameTextBox6.Size = new System.Drawing.Size(231, 20);
            this.nameTextBox6.TabIndex = 15;
            this.nameTextBox6.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeCheckBox5
            // 
            this.activeCheckBox5.AutoSize = true;
            this.activeCheckBox5.Location = new System.Drawing.Point(319, 366);
            this.activeCheckBox5.Name = TextLookup.Get(-690327259);
            this.activeCheckBox5.Size = new System.Drawing.Size(15, 14);
            this.activeCheckBox5.TabIndex = 95;
            this.activeCheckBox5.UseVisualStyleBackColor = true;
            this.activeCheckBox5.Click += new System.EventHandler(this.activeCheckBox_Click);
            // 
            // addressTextBox6
            // 
            this.addressTextBox6.Location = new System.Drawing.Point(386, 389);
            this.addressTextBox6.Multiline = true;
            this.addressTextBox6.Name = TextLookup.Get(-690327283);
            this.addressTextBox6.Size = new System.Drawing.Size(306, 115);
            this.addressTextBox6.TabIndex = 17;
            this.addressTextBox6.TextChanged += new System.EventHandler(this.slotTextBox_TextChanged);
            // 
            // activeHighlightPanel
            // 
            this.activeHighlightPanel.BackColor = System.Drawing.Color.LightSlateGray;
            this.activeHighlightPanel.Location = new System.Drawing.Point(719, 23);
            this.activeHighlightPanel.Name = TextLookup.Get(-690327177);
            this.activeHighlightPanel.Size = new System.Drawing.Size(362, 144);
            this.activeHighlightPanel.TabIndex = 115;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(579, 526);
            this.closeButton.Name = TextLookup.Get(-690244651);
            this.closeButton.Size = new System.Drawing.Size(86, 31);
            this.closeButton.TabIndex = 123;
            this.closeButton.Text = TextLookup.Get(-690266616);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // showInfoButton
            // 
            this.showInfoButton.Location = new System.Drawing.Point(475, 526);
            this.showInfoButton.Name = TextLookup.Get(-690245120);
            this.showInfoButton.Size = new System.Drawing.Size(86, 31);
            this.showInfoButton.TabIndex = 124;
            this.showInfoButton.Text = TextLookup.Get(-690245006);
            this.showInfoButton.UseVisualStyleBackColor = true;
            this.showInfoButton.Visible = false;
            this.showInfoButton.Click += new System.EventHandler(this.showInfoButton_Click);
            // 
            // infoTimer
            // 
            this.infoTimer.Interval = 1500;
            this.infoTimer.Tick += new System.EventHandler(this.infoTimer_Tick);
            // 
            // codeLabel1
            // 
            this.codeLabel1.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel1.Location = new System.Drawing.Point(244, 27);
            this.codeLabel1.Name = TextLookup.Get(-690244719);
            this.codeLabel1.Size = new System.Drawing.Size(18, 16);
            this.codeLabel1.TabIndex = 125;
            this.codeLabel1.Text = TextLookup.Get(-690342660);
            this.codeLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeLabel3
            // 
            this.codeLabel3.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel3.Location = new System.Drawing.Point(244, 197);
            this.codeLabel3.Name = TextLookup.Get(-690244765);
            this.codeLabel3.Size = new System.Drawing.Size(18, 16);
            this.codeLabel3.TabIndex = 126;
            this.codeLabel3.Text = TextLookup.Get(-690342660);
            this.codeLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeLabel5
            // 
            this.codeLabel5.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel5.Location = new System.Drawing.Point(244, 367);
            this.codeLabel5.Name = TextLookup.Get(-690245861);
            this.codeLabel5.Size = new System.Drawing.Size(18, 16);
            this.codeLabel5.TabIndex = 127;
            this.codeLabel5.Text = TextLookup.Get(-690342660);
            this.codeLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeLabel2
            // 
            this.codeLabel2.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel2.Location = new System.Drawing.Point(623, 27);
            this.codeLabel2.Name = TextLookup.Get(-690244047);
            this.codeLabel2.Size = new System.Drawing.Size(18, 16);
            this.codeLabel2.TabIndex = 128;
            this.codeLabel2.Text = TextLookup.Get(-690342660);
            this.codeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeLabel4
            // 
            this.codeLabel4.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel4.Location = new System.Drawing.Point(623, 197);
            this.codeLabel4.Name = TextLookup.Get(-690246585);
            this.codeLabel4.Size = new System.Drawing.Size(18, 16);
            this.codeLabel4.TabIndex = 129;
            this.codeLabel4.Text = TextLookup.Get(-690342660);
            this.codeLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeLabel6
            // 
            this.codeLabel6.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel6.Location = new System.Drawing.Point(623, 367);
            this.codeLabel6.Name = TextLookup.Get(-690246460);
            this.codeLabel6.Size = new System.Drawing.Size(18, 16);
            this.codeLabel6.TabIndex = 130;
            this.codeLabel6.Text = TextLookup.Get(-690342660);
            this.codeLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SlotEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 569);
            this.Controls.Add(this.showInfoButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.saveButton2);
            this.Controls.Add(this.codeTextBox2);
            this.Controls.Add(this.activeCheckBox2);
            this.Controls.Add(this.codeTextBox6);
            this.Controls.Add(this.codeTextBox4);
            this.Controls.Add(this.codeTextBox5);
            this.Controls.Add(this.codeTextBox3);
            this.Controls.Add(this.codeTextBox1);
            this.Controls.Add(this.activeLabel);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.saveButton6);
            this.Controls.Add(this.saveButton4);
            this.Controls.Add(this.nameTextBox2);
            this.Controls.Add(this.saveButton5);
            this.Controls.Add(this.saveButton3);
            this.Controls.Add(this.saveButton1);
            this.Controls.Add(this.slotLabel1);
            this.Controls.Add(this.slotLabel4);
            this.Controls.Add(this.nameTextBox1);
            this.Controls.Add(this.slotLabel6);
            this.Controls.Add(this.addressTextBox1);
            this.Controls.Add(this.slotLabel5);
            this.Controls.Add(this.slotLabel3);
            this.Controls.Add(this.addressTextBox2);
            this.Controls.Add(this.slotLabel2);
            this.Controls.Add(this.nameTextBox3);
            this.Controls.Add(this.addressTextBox3);
            this.Controls.Add(this.activeCheckBox4);
            this.Controls.Add(this.nameTextBox4);
            this.Controls.Add(this.activeCheckBox6);
            this.Controls.Add(this.addressTextBox4);
            this.Controls.Add(this.nameTextBox5);
            this.Controls.Add(this.activeCheckBox1);
            this.Controls.Add(this.addressTextBox5);
            this.Controls.Add(this.activeCheckBox3);
            this.Controls.Add(this.nameTextBox6);
            this.Controls.Add(this.activeCheckBox5);
            this.Controls.Add(this.addressTextBox6);
            this.Controls.Add(this.codeLabel2);
            this.Controls.Add(this.codeLabel1);
            this.Controls.Add(this.codeLabel4);
            this.Controls.Add(this.codeLabel6);
            this.Controls.Add(this.codeLabel5);
            this.Controls.Add(this.codeLabel3);
            this.Controls.Add(this.activeHighlightPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = TextLookup.Get(-690327194);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = TextLookup.Get(-690327216);
            this.Load += new System.EventHandler(this.SlotEditorForm_Load);
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.infoInnerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Panel infoInnerPanel;
        private System.Windows.Forms.Label infoTextLabel;
        private System.Windows.Forms.Button infoOkButton;
        private System.Windows.Forms.Label infoTitleLabel;
        private System.Windows.Forms.Button saveButton2;
        private System.Windows.Forms.TextBox codeTextBox2;
        private System.Windows.Forms.CheckBox activeCheckBox2;
        private System.Windows.Forms.TextBox codeTextBox6;
        private System.Windows.Forms.TextBox codeTextBox4;
        private System.Windows.Forms.TextBox codeTextBox5;
        private System.Windows.Forms.TextBox codeTextBox3;
        private System.Windows.Forms.TextBox codeTextBox1;
        private System.Windows.Forms.Label activeLabel;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Button saveButton6;
        private System.Windows.Forms.Button saveButton4;
        private System.Windows.Forms.TextBox nameTextBox2;
        private System.Windows.Forms.Button saveButton5;
        private System.Windows.Forms.Button saveButton3;
        private System.Windows.Forms.Button saveButton1;
        private System.Windows.Forms.Label slotLabel1;
        private System.Windows.Forms.Label slotLabel4;
        private System.Windows.Forms.TextBox nameTextBox1;
        private System.Windows.Forms.Label slotLabel6;
        private System.Windows.Forms.TextBox addressTextBox1;
        private System.Windows.Forms.Label slotLabel5;
        private System.Windows.Forms.Label slotLabel3;
        private System.Windows.Forms.TextBox addressTextBox2;
        private System.Windows.Forms.Label slotLabel2;
        private System.Windows.Forms.TextBox nameTextBox3;
        private System.Windows.Forms.TextBox addressTextBox3;
        private System.Windows.Forms.CheckBox activeCheckBox4;
        private System.Windows.Forms.TextBox nameTextBox4;
        private System.Windows.Forms.CheckBox activeCheckBox6;
        private System.Windows.Forms.TextBox addressTextBox4;
        private System.Windows.Forms.TextBox nameTextBox5;
        private System.Windows.Forms.CheckBox activeCheckBox1;
        private System.Windows.Forms.TextBox addressTextBox5;
        private System.Windows.Forms.CheckBox activeCheckBox3;
        private System.Windows.Forms.TextBox nameTextBox6;
        private System.Windows.Forms.CheckBox activeCheckBox5;
        private System.Windows.Forms.TextBox addressTextBox6;
        private System.Windows.Forms.Panel activeHighlightPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button showInfoButton;
        private System.Windows.Forms.Timer infoTimer;
        private System.Windows.Forms.Label codeLabel1;
        private System.Windows.Forms.Label codeLabel3;
        private System.Windows.Forms.Label codeLabel5;
        private System.Windows.Forms.Label codeLabel2;
        private System.Windows.Forms.Label codeLabel4;
        private System.Windows.Forms.Label codeLabel6;
        private System.Drawing.Point infoPanelLocation;
        private System.Drawing.Size infoPanelSize;

    }
}
