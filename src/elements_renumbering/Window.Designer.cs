namespace elements_renumbering
{
    partial class Window
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new System.Windows.Forms.Button();
            comboBox1 = new System.Windows.Forms.ComboBox();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            trybStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            szybkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            bezpiecznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zadajPytanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            button2 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Enabled = false;
            button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            button1.Location = new System.Drawing.Point(12, 57);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(100, 24);
            button1.TabIndex = 0;
            button1.Text = "Przenumeruj";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.Enabled = false;
            comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "[wybierz typ elementu]" });
            comboBox1.Location = new System.Drawing.Point(231, 27);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(163, 21);
            comboBox1.TabIndex = 1;
            comboBox1.Visible = false;
            comboBox1.DropDown += new System.EventHandler(comboBox1_DropDown);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { trybStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(188, 24);
            menuStrip1.TabIndex = 2;
            menuStrip1.Text = "menuStrip1";
            // 
            // trybStripMenuItem
            // 
            trybStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { szybkiToolStripMenuItem, bezpiecznyToolStripMenuItem });
            trybStripMenuItem.Name = "trybStripMenuItem";
            trybStripMenuItem.Size = new System.Drawing.Size(43, 20);
            trybStripMenuItem.Text = "Tryb";
            // 
            // szybkiToolStripMenuItem
            // 
            szybkiToolStripMenuItem.Checked = true;
            szybkiToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            szybkiToolStripMenuItem.Name = "szybkiToolStripMenuItem";
            szybkiToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            szybkiToolStripMenuItem.Text = "Szybki";
            szybkiToolStripMenuItem.Click += new System.EventHandler(szybkiToolStripMenuItem_Click);
            // 
            // bezpiecznyToolStripMenuItem
            // 
            bezpiecznyToolStripMenuItem.Name = "bezpiecznyToolStripMenuItem";
            bezpiecznyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            bezpiecznyToolStripMenuItem.Text = "Dokładny";
            bezpiecznyToolStripMenuItem.Click += new System.EventHandler(bezpiecznyToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { manualToolStripMenuItem, zadajPytanieToolStripMenuItem, aboutToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            helpToolStripMenuItem.Text = "Pomoc";
            // 
            // manualToolStripMenuItem
            // 
            manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            manualToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            manualToolStripMenuItem.Text = "Instrukcje";
            manualToolStripMenuItem.Click += new System.EventHandler(manualToolStripMenuItem_Click);
            // 
            // zadajPytanieToolStripMenuItem
            // 
            zadajPytanieToolStripMenuItem.Name = "zadajPytanieToolStripMenuItem";
            zadajPytanieToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            zadajPytanieToolStripMenuItem.Text = "Zadaj pytanie/zgłoś błąd";
            zadajPytanieToolStripMenuItem.Click += new System.EventHandler(zadajPytanieToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            aboutToolStripMenuItem.Text = "O programie";
            aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
            // 
            // button2
            // 
            button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            button2.Location = new System.Drawing.Point(118, 57);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(58, 24);
            button2.TabIndex = 4;
            button2.Text = "Zamknij";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // button3
            // 
            button3.AutoSize = true;
            button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            button3.Location = new System.Drawing.Point(12, 27);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(164, 24);
            button3.TabIndex = 5;
            button3.Text = "Określ typ elementów";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(button3_Click);
            // 
            // Window
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(188, 92);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(comboBox1);
            Controls.Add(button1);
            Controls.Add(menuStrip1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            HelpButton = true;
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Window";
            Text = "Orbis renumeracja";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(Window_HelpButtonClicked);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zadajPytanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem trybStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szybkiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bezpiecznyToolStripMenuItem;
    }
}
