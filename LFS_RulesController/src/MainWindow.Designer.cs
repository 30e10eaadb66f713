namespace LFS_RulesController
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("OnTrack", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("spectators", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("inPits", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup7 = new System.Windows.Forms.ListViewGroup("inPitlane", System.Windows.Forms.HorizontalAlignment.Left);
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readRulesfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveRulesInFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl_main = new System.Windows.Forms.TabControl();
            this.tabPage_serverInfos = new System.Windows.Forms.TabPage();
            this.propertyGrid_serverInfos = new System.Windows.Forms.PropertyGrid();
            this.tabPage_rules = new System.Windows.Forms.TabPage();
            this.propertyGrid_raceEvent = new System.Windows.Forms.PropertyGrid();
            this.tabPage_drivers = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listView_players = new System.Windows.Forms.ListView();
            this.columnHeader_name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_state = new System.Windows.Forms.ColumnHeader();
            this.propertyGrid_player = new System.Windows.Forms.PropertyGrid();
            this.tabPage_eventControll = new System.Windows.Forms.TabPage();
            this.tabPage_violationControl = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox_violations = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.splitContainer_violationControls = new System.Windows.Forms.SplitContainer();
            this.button_connect = new System.Windows.Forms.Button();
            this.playerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.label_nextRaceEventPartName = new System.Windows.Forms.Label();
            this.button_nextRaceEventPart = new System.Windows.Forms.Button();
            this.button_stopEvent = new System.Windows.Forms.Button();
            this.button_runEvent = new System.Windows.Forms.Button();
            this.button_initEvent = new System.Windows.Forms.Button();
            this.button_endRace = new System.Windows.Forms.Button();
            this.button_startQuali = new System.Windows.Forms.Button();
            this.button_startRace = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.propertyGrid_runningEventPart = new System.Windows.Forms.PropertyGrid();
            this.mainMenuStrip.SuspendLayout();
            this.tabControl_main.SuspendLayout();
            this.tabPage_serverInfos.SuspendLayout();
            this.tabPage_rules.SuspendLayout();
            this.tabPage_drivers.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPage_eventControll.SuspendLayout();
            this.tabPage_violationControl.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox_violations.SuspendLayout();
            this.splitContainer_violationControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playerBindingSource)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTextBox
            // 
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.logTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.logTextBox.Location = new System.Drawing.Point(0, 369);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(500, 57);
            this.logTextBox.TabIndex = 5;
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(500, 24);
            this.mainMenuStrip.TabIndex = 6;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.readRulesfileToolStripMenuItem,
            this.saveRulesInFileToolStripMenuItem});
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.adminToolStripMenuItem.Text = "Admin";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.connectToolStripMenuItem.Text = "connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.disconnectToolStripMenuItem.Text = "disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // readRulesfileToolStripMenuItem
            // 
            this.readRulesfileToolStripMenuItem.Enabled = false;
            this.readRulesfileToolStripMenuItem.Name = "readRulesfileToolStripMenuItem";
            this.readRulesfileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.readRulesfileToolStripMenuItem.Text = "read rules-file";
            // 
            // saveRulesInFileToolStripMenuItem
            // 
            this.saveRulesInFileToolStripMenuItem.Enabled = false;
            this.saveRulesInFileToolStripMenuItem.Name = "saveRulesInFileToolStripMenuItem";
            this.saveRulesInFileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.saveRulesInFileToolStripMenuItem.Text = "save rules in file";
            // 
            // tabControl_main
            // 
            this.tabControl_main.Controls.Add(this.tabPage_serverInfos);
            this.tabControl_main.Controls.Add(this.tabPage_rules);
            this.tabControl_main.Controls.Add(this.tabPage_drivers);
            this.tabControl_main.Controls.Add(this.tabPage_eventControll);
            this.tabControl_main.Controls.Add(this.tabPage_violationControl);
            this.tabControl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_main.Location = new System.Drawing.Point(0, 24);
            this.tabControl_main.Name = "tabControl_main";
            this.tabControl_main.SelectedIndex = 0;
            this.tabControl_main.Size = new System.Drawing.Size(500, 322);
            this.tabControl_main.TabIndex = 7;
            // 
            // tabPage_serverInfos
            // 
            this.tabPage_serverInfos.Controls.Add(this.propertyGrid_serverInfos);
            this.tabPage_serverInfos.Location = new System.Drawing.Point(4, 22);
            this.tabPage_serverInfos.Name = "tabPage_serverInfos";
            this.tabPage_serverInfos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_serverInfos.Size = new System.Drawing.Size(492, 296);
            this.tabPage_serverInfos.TabIndex = 0;
            this.tabPage_serverInfos.Text = "serverInfos";
            this.tabPage_serverInfos.UseVisualStyleBackColor = true;
            // 
            // propertyGrid_serverInfos
            // 
            this.propertyGrid_serverInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid_serverInfos.HelpVisible = false;
            this.propertyGrid_serverInfos.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid_serverInfos.Name = "propertyGrid_serverInfos";
            this.propertyGrid_serverInfos.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid_serverInfos.Size = new System.Drawing.Size(486, 290);
            this.propertyGrid_serverInfos.TabIndex = 1;
            this.propertyGrid_serverInfos.ToolbarVisible = false;
            // 
            // tabPage_rules
            // 
            this.tabPage_rules.Controls.Add(this.propertyGrid_raceEvent);
            this.tabPage_rules.Location = new System.Drawing.Point(4, 22);
            this.tabPage_rules.Name = "tabPage_rules";
            this.tabPage_rules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_rules.Size = new System.Drawing.Size(492, 296);
            this.tabPage_rules.TabIndex = 1;
            this.tabPage_rules.Text = "rules";
            this.tabPage_rules.UseVisualStyleBackColor = true;
            // 
            // propertyGrid_raceEvent
            // 
            this.propertyGrid_raceEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid_raceEvent.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid_raceEvent.Name = "propertyGrid_raceEvent";
            this.propertyGrid_raceEvent.Size = new System.Drawing.Size(486, 290);
            this.propertyGrid_raceEvent.TabIndex = 3;
            this.propertyGrid_raceEvent.ToolbarVisible = false;
            // 
            // tabPage_drivers
            // 
            this.tabPage_drivers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage_drivers.Controls.Add(this.splitContainer1);
            this.tabPage_drivers.Location = new System.Drawing.Point(4, 22);
            this.tabPage_drivers.Name = "tabPage_drivers";
            this.tabPage_drivers.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_drivers.Size = new System.Drawing.Size(492, 296);
            this.tabPage_drivers.TabIndex = 2;
            this.tabPage_drivers.Text = "drivers";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listView_players);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid_player);
            this.splitContainer1.Size = new System.Drawing.Size(486, 290);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.TabIndex = 0;
            // 
            // listView_players
            // 
            this.listView_players.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_name,
            this.columnHeader_state});
            this.listView_players.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup4.Header = "OnTrack";
            listViewGroup4.Name = "listViewGroup_ontrack";
            listViewGroup5.Header = "spectators";
            listViewGroup5.Name = "listViewGroup_spectating";
            listViewGroup6.Header = "inPits";
            listViewGroup6.Name = "listViewGroup_inPits";
            listViewGroup7.Header = "inPitlane";
            listViewGroup7.Name = "listViewGroup_inPitlane";
            this.listView_players.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup4,
            listViewGroup5,
            listViewGroup6,
            listViewGroup7});
            this.listView_players.Location = new System.Drawing.Point(0, 0);
            this.listView_players.MultiSelect = false;
            this.listView_players.Name = "listView_players";
            this.listView_players.Size = new System.Drawing.Size(162, 290);
            this.listView_players.TabIndex = 7;
            this.listView_players.TileSize = new System.Drawing.Size(150, 15);
            this.listView_players.UseCompatibleStateImageBehavior = false;
            this.listView_players.View = System.Windows.Forms.View.Tile;
            this.listView_players.SelectedIndexChanged += new System.EventHandler(this.listView_players_SelectedIndexChanged);
            // 
            // columnHeader_name
            // 
            this.columnHeader_name.Text = "Name";
            this.columnHeader_name.Width = 160;
            // 
            // columnHeader_state
            // 
            this.columnHeader_state.Text = "state";
            // 
            // propertyGrid_player
            // 
            this.propertyGrid_player.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid_player.HelpVisible = false;
            this.propertyGrid_player.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid_player.Name = "propertyGrid_player";
            this.propertyGrid_player.Size = new System.Drawing.Size(320, 290);
            this.propertyGrid_player.TabIndex = 8;
            this.propertyGrid_player.ToolbarVisible = false;
            // 
            // tabPage_eventControll
            // 
            this.tabPage_eventControll.Controls.Add(this.splitContainer3);
            this.tabPage_eventControll.Location = new System.Drawing.Point(4, 22);
            this.tabPage_eventControll.Name = "tabPage_eventControll";
            this.tabPage_eventControll.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_eventControll.Size = new System.Drawing.Size(492, 296);
            this.tabPage_eventControll.TabIndex = 3;
            this.tabPage_eventControll.Text = "eventControll";
            this.tabPage_eventControll.UseVisualStyleBackColor = true;
            // 
            // tabPage_violationControl
            // 
            this.tabPage_violationControl.Controls.Add(this.splitContainer2);
            this.tabPage_violationControl.Location = new System.Drawing.Point(4, 22);
            this.tabPage_violationControl.Name = "tabPage_violationControl";
            this.tabPage_violationControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_violationControl.Size = new System.Drawing.Size(492, 296);
            this.tabPage_violationControl.TabIndex = 4;
            this.tabPage_violationControl.Text = "violation cntrol";
            this.tabPage_violationControl.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox_violations);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer_violationControls);
            this.splitContainer2.Size = new System.Drawing.Size(486, 290);
            this.splitContainer2.SplitterDistance = 182;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox_violations
            // 
            this.groupBox_violations.Controls.Add(this.listView1);
            this.groupBox_violations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_violations.Location = new System.Drawing.Point(0, 0);
            this.groupBox_violations.Name = "groupBox_violations";
            this.groupBox_violations.Size = new System.Drawing.Size(182, 290);
            this.groupBox_violations.TabIndex = 0;
            this.groupBox_violations.TabStop = false;
            this.groupBox_violations.Text = "violations";
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(3, 16);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(176, 271);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // splitContainer_violationControls
            // 
            this.splitContainer_violationControls.BackColor = System.Drawing.Color.DarkGray;
            this.splitContainer_violationControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_violationControls.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_violationControls.Name = "splitContainer_violationControls";
            this.splitContainer_violationControls.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer_violationControls.Size = new System.Drawing.Size(300, 290);
            this.splitContainer_violationControls.SplitterDistance = 100;
            this.splitContainer_violationControls.TabIndex = 0;
            // 
            // button_connect
            // 
            this.button_connect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_connect.Location = new System.Drawing.Point(0, 346);
            this.button_connect.Name = "button_connect";
            this.button_connect.Size = new System.Drawing.Size(500, 23);
            this.button_connect.TabIndex = 2;
            this.button_connect.Text = "connect";
            this.button_connect.UseVisualStyleBackColor = true;
            this.button_connect.Click += new System.EventHandler(this.button_connect_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.label_nextRaceEventPartName);
            this.splitContainer3.Panel1.Controls.Add(this.button_nextRaceEventPart);
            this.splitContainer3.Panel1.Controls.Add(this.button_stopEvent);
            this.splitContainer3.Panel1.Controls.Add(this.button_runEvent);
            this.splitContainer3.Panel1.Controls.Add(this.button_initEvent);
            this.splitContainer3.Panel1.Controls.Add(this.button_endRace);
            this.splitContainer3.Panel1.Controls.Add(this.button_startQuali);
            this.splitContainer3.Panel1.Controls.Add(this.button_startRace);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer3.Size = new System.Drawing.Size(486, 290);
            this.splitContainer3.SplitterDistance = 162;
            this.splitContainer3.TabIndex = 0;
            // 
            // label_nextRaceEventPartName
            // 
            this.label_nextRaceEventPartName.AutoSize = true;
            this.label_nextRaceEventPartName.Location = new System.Drawing.Point(29, 142);
            this.label_nextRaceEventPartName.Name = "label_nextRaceEventPartName";
            this.label_nextRaceEventPartName.Size = new System.Drawing.Size(0, 13);
            this.label_nextRaceEventPartName.TabIndex = 19;
            // 
            // button_nextRaceEventPart
            // 
            this.button_nextRaceEventPart.Location = new System.Drawing.Point(14, 105);
            this.button_nextRaceEventPart.Name = "button_nextRaceEventPart";
            this.button_nextRaceEventPart.Size = new System.Drawing.Size(133, 23);
            this.button_nextRaceEventPart.TabIndex = 18;
            this.button_nextRaceEventPart.Text = "goto next event part:";
            this.button_nextRaceEventPart.UseVisualStyleBackColor = true;
            this.button_nextRaceEventPart.Click += new System.EventHandler(this.button_nextRaceEventPart_Click);
            // 
            // button_stopEvent
            // 
            this.button_stopEvent.Location = new System.Drawing.Point(32, 76);
            this.button_stopEvent.Name = "button_stopEvent";
            this.button_stopEvent.Size = new System.Drawing.Size(75, 23);
            this.button_stopEvent.TabIndex = 17;
            this.button_stopEvent.Text = "stop event";
            this.button_stopEvent.UseVisualStyleBackColor = true;
            this.button_stopEvent.Click += new System.EventHandler(this.button_stopEvent_Click);
            // 
            // button_runEvent
            // 
            this.button_runEvent.Location = new System.Drawing.Point(32, 47);
            this.button_runEvent.Name = "button_runEvent";
            this.button_runEvent.Size = new System.Drawing.Size(75, 23);
            this.button_runEvent.TabIndex = 16;
            this.button_runEvent.Text = "run event";
            this.button_runEvent.UseVisualStyleBackColor = true;
            this.button_runEvent.Click += new System.EventHandler(this.button_runEvent_Click);
            // 
            // button_initEvent
            // 
            this.button_initEvent.Location = new System.Drawing.Point(32, 18);
            this.button_initEvent.Name = "button_initEvent";
            this.button_initEvent.Size = new System.Drawing.Size(75, 23);
            this.button_initEvent.TabIndex = 15;
            this.button_initEvent.Text = "init event";
            this.button_initEvent.UseVisualStyleBackColor = true;
            this.button_initEvent.Click += new System.EventHandler(this.button_initEvent_Click);
            // 
            // button_endRace
            // 
            this.button_endRace.Location = new System.Drawing.Point(32, 254);
            this.button_endRace.Name = "button_endRace";
            this.button_endRace.Size = new System.Drawing.Size(105, 23);
            this.button_endRace.TabIndex = 14;
            this.button_endRace.Text = "end race";
            this.button_endRace.UseVisualStyleBackColor = true;
            this.button_endRace.Click += new System.EventHandler(this.button_endRace_Click);
            // 
            // button_startQuali
            // 
            this.button_startQuali.Location = new System.Drawing.Point(32, 196);
            this.button_startQuali.Name = "button_startQuali";
            this.button_startQuali.Size = new System.Drawing.Size(105, 23);
            this.button_startQuali.TabIndex = 13;
            this.button_startQuali.Text = "restart qualifying";
            this.button_startQuali.UseVisualStyleBackColor = true;
            this.button_startQuali.Click += new System.EventHandler(this.button_startQuali_Click);
            // 
            // button_startRace
            // 
            this.button_startRace.Location = new System.Drawing.Point(32, 225);
            this.button_startRace.Name = "button_startRace";
            this.button_startRace.Size = new System.Drawing.Size(105, 23);
            this.button_startRace.TabIndex = 12;
            this.button_startRace.Text = "restart race";
            this.button_startRace.UseVisualStyleBackColor = true;
            this.button_startRace.Click += new System.EventHandler(this.button_startRace_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.propertyGrid_runningEventPart);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 290);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "running event part infos";
            // 
            // propertyGrid_runningEventPart
            // 
            this.propertyGrid_runningEventPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid_runningEventPart.Location = new System.Drawing.Point(3, 16);
            this.propertyGrid_runningEventPart.Name = "propertyGrid_runningEventPart";
            this.propertyGrid_runningEventPart.Size = new System.Drawing.Size(314, 271);
            this.propertyGrid_runningEventPart.TabIndex = 0;
            // 
            // playerBindingSource
            // 
            this.playerBindingSource.DataSource = typeof(LFS_RulesController.Player);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 426);
            this.Controls.Add(this.tabControl_main);
            this.Controls.Add(this.button_connect);
            this.Controls.Add(this.logTextBox);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainWindow";
            this.ShowIcon = false;
            this.Text = "LFS_RulesController v0.1alpha";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.tabControl_main.ResumeLayout(false);
            this.tabPage_serverInfos.ResumeLayout(false);
            this.tabPage_rules.ResumeLayout(false);
            this.tabPage_drivers.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabPage_eventControll.ResumeLayout(false);
            this.tabPage_violationControl.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox_violations.ResumeLayout(false);
            this.splitContainer_violationControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.playerBindingSource)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readRulesfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveRulesInFileToolStripMenuItem;
        #endregion

        public System.Windows.Forms.TextBox logTextBox;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.TabControl tabControl_main;
        private System.Windows.Forms.TabPage tabPage_serverInfos;
        private System.Windows.Forms.TabPage tabPage_rules;
        private System.Windows.Forms.PropertyGrid propertyGrid_serverInfos;
        private System.Windows.Forms.Button button_connect;
        private System.Windows.Forms.TabPage tabPage_drivers;
        private System.Windows.Forms.BindingSource playerBindingSource;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listView_players;
        private System.Windows.Forms.ColumnHeader columnHeader_name;
        private System.Windows.Forms.ColumnHeader columnHeader_state;
        private System.Windows.Forms.PropertyGrid propertyGrid_player;
        private System.Windows.Forms.TabPage tabPage_eventControll;
        private System.Windows.Forms.PropertyGrid propertyGrid_raceEvent;
        private System.Windows.Forms.TabPage tabPage_violationControl;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox_violations;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.SplitContainer splitContainer_violationControls;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label label_nextRaceEventPartName;
        private System.Windows.Forms.Button button_nextRaceEventPart;
        private System.Windows.Forms.Button button_stopEvent;
        private System.Windows.Forms.Button button_runEvent;
        private System.Windows.Forms.Button button_initEvent;
        private System.Windows.Forms.Button button_endRace;
        private System.Windows.Forms.Button button_startQuali;
        private System.Windows.Forms.Button button_startRace;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PropertyGrid propertyGrid_runningEventPart;
    }
}
