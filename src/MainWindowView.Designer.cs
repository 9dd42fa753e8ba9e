namespace DalleVia
{
    partial class MainWindowView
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuPort = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEksportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWersja = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageCzujniki = new System.Windows.Forms.TabPage();
            this.tabPageUstawienia = new System.Windows.Forms.TabPage();
            this.tabPageWiFi = new System.Windows.Forms.TabPage();
            this.TabCzujnikiWPamieci = new System.Windows.Forms.DataGridView();
            this.TabCzujWysz = new System.Windows.Forms.DataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTemperatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRozdzielczosc = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnKorektaTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrzekaznik = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnZalaczenie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWylaczenie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWilgotnosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKorektaWilg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCisnienie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKorektaCisn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszKod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszTemperatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszWilgotnosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWyszCisnienie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.butWczytaj = new System.Windows.Forms.Button();
            this.butZapiszCzujniki = new System.Windows.Forms.Button();
            this.butSzukaj = new System.Windows.Forms.Button();
            this.butOnline = new System.Windows.Forms.Button();
            this.labelZapisane = new System.Windows.Forms.Label();
            this.labelWyszukane = new System.Windows.Forms.Label();
            this.groupBoxAdres = new System.Windows.Forms.GroupBox();
            this.groupBoxPredkosc = new System.Windows.Forms.GroupBox();
            this.groupBoxParzystosc = new System.Windows.Forms.GroupBox();
            this.groupBoxStop = new System.Windows.Forms.GroupBox();
            this.groupBoxOdczyt = new System.Windows.Forms.GroupBox();
            this.groupBoxKonwersja = new System.Windows.Forms.GroupBox();
            this.groupBoxPrzekaznik = new System.Windows.Forms.GroupBox();
            this.checkBoxAutopodmiana = new System.Windows.Forms.CheckBox();
            this.butOdczytajUstawienia = new System.Windows.Forms.Button();
            this.butZapiszUstawienia = new System.Windows.Forms.Button();
            this.butDomyslne = new System.Windows.Forms.Button();
            this.textBoxAdresID = new System.Windows.Forms.TextBox();
            this.radioButton115200 = new System.Windows.Forms.RadioButton();
            this.radioButton19200 = new System.Windows.Forms.RadioButton();
            this.radioButton9600 = new System.Windows.Forms.RadioButton();
            this.radioButton4800 = new System.Windows.Forms.RadioButton();
            this.radioButton2400 = new System.Windows.Forms.RadioButton();
            this.radioButParNone = new System.Windows.Forms.RadioButton();
            this.radioButPariEven = new System.Windows.Forms.RadioButton();
            this.radioButPariOdd = new System.Windows.Forms.RadioButton();
            this.radioButStopB_0 = new System.Windows.Forms.RadioButton();
            this.radioButStopB_1 = new System.Windows.Forms.RadioButton();
            this.radioButStopB_2 = new System.Windows.Forms.RadioButton();
            this.radioButRead1 = new System.Windows.Forms.RadioButton();
            this.radioButRead2 = new System.Windows.Forms.RadioButton();
            this.radioButConv1 = new System.Windows.Forms.RadioButton();
            this.radioButConv2 = new System.Windows.Forms.RadioButton();
            this.radioButtonRelayMethodeArea = new System.Windows.Forms.RadioButton();
            this.radioButtonRelayMethodeHysteresis = new System.Windows.Forms.RadioButton();
            this.labelSSID = new System.Windows.Forms.Label();
            this.textBoxSSID = new System.Windows.Forms.TextBox();
            this.labelPASS = new System.Windows.Forms.Label();
            this.textBoxPASS = new System.Windows.Forms.TextBox();
            this.checkBoxWiFiActive = new System.Windows.Forms.CheckBox();
            this.butWiFiZapisz = new System.Windows.Forms.Button();
            this.butWiFiOdczytaj = new System.Windows.Forms.Button();
            this.groupBoxWiFiStatus = new System.Windows.Forms.GroupBox();
            this.labelWiFi1 = new System.Windows.Forms.Label();
            this.labelWiFi2 = new System.Windows.Forms.Label();
            this.labelWiFi3 = new System.Windows.Forms.Label();
            this.labelWiFi4 = new System.Windows.Forms.Label();
            this.labelWiFi5 = new System.Windows.Forms.Label();
            this.labelWiFi6 = new System.Windows.Forms.Label();
            this.BW_monit = new System.ComponentModel.BackgroundWorker();
            this.BW_WiFI_monit = new System.ComponentModel.BackgroundWorker();
            this.timerReadSearchedSensors = new System.Windows.Forms.Timer(this.components);
            this.timerTables = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageCzujniki.SuspendLayout();
            this.tabPageUstawienia.SuspendLayout();
            this.tabPageWiFi.SuspendLayout();
            this.groupBoxAdres.SuspendLayout();
            this.groupBoxPredkosc.SuspendLayout();
            this.groupBoxParzystosc.SuspendLayout();
            this.groupBoxStop.SuspendLayout();
            this.groupBoxOdczyt.SuspendLayout();
            this.groupBoxKonwersja.SuspendLayout();
            this.groupBoxPrzekaznik.SuspendLayout();
            this.groupBoxWiFiStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabCzujnikiWPamieci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabCzujWysz)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPort,
            this.menuCSV,
            this.menuPomoc});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1060, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuPort
            // 
            this.menuPort.Name = "menuPort";
            this.menuPort.Text = "Port COM";
            this.menuPort.Click += new System.EventHandler(this.menuPort_Click);
            // 
            // menuCSV
            // 
            this.menuCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEksportCSV,
            this.menuImportCSV});
            this.menuCSV.Name = "menuCSV";
            this.menuCSV.Text = "Excel";
            // 
            // menuEksportCSV
            // 
            this.menuEksportCSV.Name = "menuEksportCSV";
            this.menuEksportCSV.Text = "Zapisz czujniki do pliku CSV";
            this.menuEksportCSV.Click += new System.EventHandler(this.menuEksportCSV_Click);
            // 
            // menuImportCSV
            // 
            this.menuImportCSV.Name = "menuImportCSV";
            this.menuImportCSV.Text = "Wczytaj czujniki z pliku CSV";
            this.menuImportCSV.Click += new System.EventHandler(this.menuImportCSV_Click);
            // 
            // menuPomoc
            // 
            this.menuPomoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWersja});
            this.menuPomoc.Name = "menuPomoc";
            this.menuPomoc.Text = "Pomoc";
            // 
            // menuWersja
            // 
            this.menuWersja.Name = "menuWersja";
            this.menuWersja.Text = "Wersja firmware";
            this.menuWersja.Click += new System.EventHandler(this.menuWersja_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1060, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Text = "";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageCzujniki);
            this.tabControl.Controls.Add(this.tabPageUstawienia);
            this.tabControl.Controls.Add(this.tabPageWiFi);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 1;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            this.tabControl.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Deselected);
            // 
            // tabPageCzujniki
            // 
            this.tabPageCzujniki.Controls.Add(this.butWczytaj);
            this.tabPageCzujniki.Controls.Add(this.butZapiszCzujniki);
            this.tabPageCzujniki.Controls.Add(this.butSzukaj);
            this.tabPageCzujniki.Controls.Add(this.butOnline);
            this.tabPageCzujniki.Controls.Add(this.labelZapisane);
            this.tabPageCzujniki.Controls.Add(this.labelWyszukane);
            this.tabPageCzujniki.Controls.Add(this.TabCzujnikiWPamieci);
            this.tabPageCzujniki.Controls.Add(this.TabCzujWysz);
            this.tabPageCzujniki.Name = "tabPageCzujniki";
            this.tabPageCzujniki.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCzujniki.Text = "Czujniki";
            this.tabPageCzujniki.UseVisualStyleBackColor = true;
            // 
            // tabPageUstawienia
            // 
            this.tabPageUstawienia.Controls.Add(this.groupBoxAdres);
            this.tabPageUstawienia.Controls.Add(this.groupBoxPredkosc);
            this.tabPageUstawienia.Controls.Add(this.groupBoxParzystosc);
            this.tabPageUstawienia.Controls.Add(this.groupBoxStop);
            this.tabPageUstawienia.Controls.Add(this.groupBoxOdczyt);
            this.tabPageUstawienia.Controls.Add(this.groupBoxKonwersja);
            this.tabPageUstawienia.Controls.Add(this.groupBoxPrzekaznik);
            this.tabPageUstawienia.Controls.Add(this.checkBoxAutopodmiana);
            this.tabPageUstawienia.Controls.Add(this.butOdczytajUstawienia);
            this.tabPageUstawienia.Controls.Add(this.butZapiszUstawienia);
            this.tabPageUstawienia.Controls.Add(this.butDomyslne);
            this.tabPageUstawienia.Name = "tabPageUstawienia";
            this.tabPageUstawienia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUstawienia.Text = "Ustawienia komunikacji";
            this.tabPageUstawienia.UseVisualStyleBackColor = true;
            // 
            // tabPageWiFi
            // 
            this.tabPageWiFi.Controls.Add(this.labelSSID);
            this.tabPageWiFi.Controls.Add(this.textBoxSSID);
            this.tabPageWiFi.Controls.Add(this.labelPASS);
            this.tabPageWiFi.Controls.Add(this.textBoxPASS);
            this.tabPageWiFi.Controls.Add(this.checkBoxWiFiActive);
            this.tabPageWiFi.Controls.Add(this.butWiFiZapisz);
            this.tabPageWiFi.Controls.Add(this.butWiFiOdczytaj);
            this.tabPageWiFi.Controls.Add(this.groupBoxWiFiStatus);
            this.tabPageWiFi.Name = "tabPageWiFi";
            this.tabPageWiFi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWiFi.Text = "Wi-Fi";
            this.tabPageWiFi.UseVisualStyleBackColor = true;
            // 
            // TabCzujnikiWPamieci
            // 
            this.TabCzujnikiWPamieci.AllowUserToAddRows = false;
            this.TabCzujnikiWPamieci.AllowUserToDeleteRows = false;
            this.TabCzujnikiWPamieci.AllowUserToResizeRows = false;
            this.TabCzujnikiWPamieci.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCzujnikiWPamieci.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TabCzujnikiWPamieci.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnKod,
            this.ColumnOpis,
            this.ColumnTemperatura,
            this.ColumnRozdzielczosc,
            this.ColumnKorektaTemp,
            this.ColumnPrzekaznik,
            this.ColumnZalaczenie,
            this.ColumnWylaczenie,
            this.ColumnWilgotnosc,
            this.ColumnKorektaWilg,
            this.ColumnCisnienie,
            this.ColumnKorektaCisn});
            this.TabCzujnikiWPamieci.Location = new System.Drawing.Point(12, 66);
            this.TabCzujnikiWPamieci.Name = "TabCzujnikiWPamieci";
            this.TabCzujnikiWPamieci.RowHeadersVisible = false;
            this.TabCzujnikiWPamieci.Size = new System.Drawing.Size(1030, 304);
            this.TabCzujnikiWPamieci.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TabCzujnikiWPamieci_CellDoubleClick);
            this.TabCzujnikiWPamieci.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.TabCzujnikiWPamieci_CellMouseDown);
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.Width = 35;
            this.ColumnID.ReadOnly = true;
            // 
            // ColumnKod
            // 
            this.ColumnKod.HeaderText = "Kod czujnika";
            this.ColumnKod.Name = "ColumnKod";
            this.ColumnKod.Width = 165;
            // 
            // ColumnOpis
            // 
            this.ColumnOpis.HeaderText = "Opis";
            this.ColumnOpis.Name = "ColumnOpis";
            this.ColumnOpis.Width = 115;
            // 
            // ColumnTemperatura
            // 
            this.ColumnTemperatura.HeaderText = "Temperatura";
            this.ColumnTemperatura.Name = "ColumnTemperatura";
            this.ColumnTemperatura.Width = 80;
            this.ColumnTemperatura.ReadOnly = true;
            // 
            // ColumnRozdzielczosc
            // 
            this.ColumnRozdzielczosc.HeaderText = "Rozdzielczość";
            this.ColumnRozdzielczosc.Name = "ColumnRozdzielczosc";
            this.ColumnRozdzielczosc.Width = 85;
            this.ColumnRozdzielczosc.Items.AddRange(new object[] {
            "0,5°C",
            "0,25°C",
            "0,125°C",
            "0,0625°C"});
            // 
            // ColumnKorektaTemp
            // 
            this.ColumnKorektaTemp.HeaderText = "Korekta temp.";
            this.ColumnKorektaTemp.Name = "ColumnKorektaTemp";
            this.ColumnKorektaTemp.Width = 75;
            // 
            // ColumnPrzekaznik
            // 
            this.ColumnPrzekaznik.HeaderText = "Przekaźnik";
            this.ColumnPrzekaznik.Name = "ColumnPrzekaznik";
            this.ColumnPrzekaznik.Width = 65;
            // 
            // ColumnZalaczenie
            // 
            this.ColumnZalaczenie.HeaderText = "Załączenie [0,01°C]";
            this.ColumnZalaczenie.Name = "ColumnZalaczenie";
            this.ColumnZalaczenie.Width = 75;
            // 
            // ColumnWylaczenie
            // 
            this.ColumnWylaczenie.HeaderText = "Wyłączenie [0,01°C]";
            this.ColumnWylaczenie.Name = "ColumnWylaczenie";
            this.ColumnWylaczenie.Width = 75;
            // 
            // ColumnWilgotnosc
            // 
            this.ColumnWilgotnosc.HeaderText = "Wilgotność";
            this.ColumnWilgotnosc.Name = "ColumnWilgotnosc";
            this.ColumnWilgotnosc.Width = 70;
            this.ColumnWilgotnosc.ReadOnly = true;
            // 
            // ColumnKorektaWilg
            // 
            this.ColumnKorektaWilg.HeaderText = "Korekta wilg.";
            this.ColumnKorektaWilg.Name = "ColumnKorektaWilg";
            this.ColumnKorektaWilg.Width = 75;
            // 
            // ColumnCisnienie
            // 
            this.ColumnCisnienie.HeaderText = "Ciśnienie";
            this.ColumnCisnienie.Name = "ColumnCisnienie";
            this.ColumnCisnienie.Width = 75;
            this.ColumnCisnienie.ReadOnly = true;
            // 
            // ColumnKorektaCisn
            // 
            this.ColumnKorektaCisn.HeaderText = "Korekta ciśn.";
            this.ColumnKorektaCisn.Name = "ColumnKorektaCisn";
            this.ColumnKorektaCisn.Width = 80;
            // 
            // TabCzujWysz
            // 
            this.TabCzujWysz.AllowUserToAddRows = false;
            this.TabCzujWysz.AllowUserToDeleteRows = false;
            this.TabCzujWysz.AllowUserToResizeRows = false;
            this.TabCzujWysz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCzujWysz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TabCzujWysz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnWyszID,
            this.ColumnWyszKod,
            this.ColumnWyszNazwa,
            this.ColumnWyszTemperatura,
            this.ColumnWyszWilgotnosc,
            this.ColumnWyszCisnienie});
            this.TabCzujWysz.Location = new System.Drawing.Point(12, 396);
            this.TabCzujWysz.Name = "TabCzujWysz";
            this.TabCzujWysz.RowHeadersVisible = false;
            this.TabCzujWysz.Size = new System.Drawing.Size(1030, 180);
            this.TabCzujWysz.ReadOnly = true;
            this.TabCzujWysz.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TabCzujWysz_CellDoubleClick);
            this.TabCzujWysz.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.TabCzujWysz_CellMouseDown);
            // 
            // ColumnWyszID
            // 
            this.ColumnWyszID.HeaderText = "ID";
            this.ColumnWyszID.Name = "ColumnWyszID";
            this.ColumnWyszID.Width = 35;
            // 
            // ColumnWyszKod
            // 
            this.ColumnWyszKod.HeaderText = "Kod czujnika";
            this.ColumnWyszKod.Name = "ColumnWyszKod";
            this.ColumnWyszKod.Width = 165;
            // 
            // ColumnWyszNazwa
            // 
            this.ColumnWyszNazwa.HeaderText = "Nazwa";
            this.ColumnWyszNazwa.Name = "ColumnWyszNazwa";
            this.ColumnWyszNazwa.Width = 130;
            // 
            // ColumnWyszTemperatura
            // 
            this.ColumnWyszTemperatura.HeaderText = "Temperatura";
            this.ColumnWyszTemperatura.Name = "ColumnWyszTemperatura";
            this.ColumnWyszTemperatura.Width = 90;
            // 
            // ColumnWyszWilgotnosc
            // 
            this.ColumnWyszWilgotnosc.HeaderText = "Wilgotność";
            this.ColumnWyszWilgotnosc.Name = "ColumnWyszWilgotnosc";
            this.ColumnWyszWilgotnosc.Width = 90;
            // 
            // ColumnWyszCisnienie
            // 
            this.ColumnWyszCisnienie.HeaderText = "Ciśnienie";
            this.ColumnWyszCisnienie.Name = "ColumnWyszCisnienie";
            this.ColumnWyszCisnienie.Width = 90;
            // 
            // butWczytaj
            // 
            this.butWczytaj.Location = new System.Drawing.Point(12, 10);
            this.butWczytaj.Name = "butWczytaj";
            this.butWczytaj.Size = new System.Drawing.Size(150, 28);
            this.butWczytaj.Text = "Wczytaj czujniki";
            this.butWczytaj.UseVisualStyleBackColor = true;
            this.butWczytaj.Click += new System.EventHandler(this.butWczytaj_Click);
            // 
            // butZapiszCzujniki
            // 
            this.butZapiszCzujniki.Location = new System.Drawing.Point(170, 10);
            this.butZapiszCzujniki.Name = "butZapiszCzujniki";
            this.butZapiszCzujniki.Size = new System.Drawing.Size(150, 28);
            this.butZapiszCzujniki.Text = "Zapisz czujniki";
            this.butZapiszCzujniki.UseVisualStyleBackColor = true;
            this.butZapiszCzujniki.Click += new System.EventHandler(this.butZapiszCzujniki_Click);
            // 
            // butSzukaj
            // 
            this.butSzukaj.Location = new System.Drawing.Point(328, 10);
            this.butSzukaj.Name = "butSzukaj";
            this.butSzukaj.Size = new System.Drawing.Size(150, 28);
            this.butSzukaj.Text = "Wyszukaj czujniki";
            this.butSzukaj.UseVisualStyleBackColor = true;
            this.butSzukaj.Click += new System.EventHandler(this.butSzukaj_Click);
            // 
            // butOnline
            // 
            this.butOnline.Location = new System.Drawing.Point(486, 10);
            this.butOnline.Name = "butOnline";
            this.butOnline.Size = new System.Drawing.Size(150, 28);
            this.butOnline.Text = "Online";
            this.butOnline.UseVisualStyleBackColor = true;
            this.butOnline.Click += new System.EventHandler(this.butOnline_Click);
            // 
            // labelZapisane
            // 
            this.labelZapisane.AutoSize = true;
            this.labelZapisane.Location = new System.Drawing.Point(12, 48);
            this.labelZapisane.Name = "labelZapisane";
            this.labelZapisane.Text = "Czujniki zapisane w pamięci urządzenia";
            // 
            // labelWyszukane
            // 
            this.labelWyszukane.AutoSize = true;
            this.labelWyszukane.Location = new System.Drawing.Point(12, 378);
            this.labelWyszukane.Name = "labelWyszukane";
            this.labelWyszukane.Text = "Wyszukane czujniki";
            // 
            // groupBoxAdres
            // 
            this.groupBoxAdres.Controls.Add(this.textBoxAdresID);
            this.groupBoxAdres.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAdres.Name = "groupBoxAdres";
            this.groupBoxAdres.Size = new System.Drawing.Size(200, 55);
            this.groupBoxAdres.TabStop = false;
            this.groupBoxAdres.Text = "Adres ID (1-247)";
            // 
            // groupBoxPredkosc
            // 
            this.groupBoxPredkosc.Controls.Add(this.radioButton115200);
            this.groupBoxPredkosc.Controls.Add(this.radioButton19200);
            this.groupBoxPredkosc.Controls.Add(this.radioButton9600);
            this.groupBoxPredkosc.Controls.Add(this.radioButton4800);
            this.groupBoxPredkosc.Controls.Add(this.radioButton2400);
            this.groupBoxPredkosc.Location = new System.Drawing.Point(12, 75);
            this.groupBoxPredkosc.Name = "groupBoxPredkosc";
            this.groupBoxPredkosc.Size = new System.Drawing.Size(200, 150);
            this.groupBoxPredkosc.TabStop = false;
            this.groupBoxPredkosc.Text = "Prędkość transmisji";
            // 
            // groupBoxParzystosc
            // 
            this.groupBoxParzystosc.Controls.Add(this.radioButParNone);
            this.groupBoxParzystosc.Controls.Add(this.radioButPariEven);
            this.groupBoxParzystosc.Controls.Add(this.radioButPariOdd);
            this.groupBoxParzystosc.Location = new System.Drawing.Point(230, 12);
            this.groupBoxParzystosc.Name = "groupBoxParzystosc";
            this.groupBoxParzystosc.Size = new System.Drawing.Size(200, 100);
            this.groupBoxParzystosc.TabStop = false;
            this.groupBoxParzystosc.Text = "Kontrola parzystości";
            // 
            // groupBoxStop
            // 
            this.groupBoxStop.Controls.Add(this.radioButStopB_0);
            this.groupBoxStop.Controls.Add(this.radioButStopB_1);
            this.groupBoxStop.Controls.Add(this.radioButStopB_2);
            this.groupBoxStop.Location = new System.Drawing.Point(230, 125);
            this.groupBoxStop.Name = "groupBoxStop";
            this.groupBoxStop.Size = new System.Drawing.Size(200, 100);
            this.groupBoxStop.TabStop = false;
            this.groupBoxStop.Text = "Bity stopu";
            // 
            // groupBoxOdczyt
            // 
            this.groupBoxOdczyt.Controls.Add(this.radioButRead1);
            this.groupBoxOdczyt.Controls.Add(this.radioButRead2);
            this.groupBoxOdczyt.Location = new System.Drawing.Point(450, 12);
            this.groupBoxOdczyt.Name = "groupBoxOdczyt";
            this.groupBoxOdczyt.Size = new System.Drawing.Size(220, 75);
            this.groupBoxOdczyt.TabStop = false;
            this.groupBoxOdczyt.Text = "Metoda odczytu z czujników";
            // 
            // groupBoxKonwersja
            // 
            this.groupBoxKonwersja.Controls.Add(this.radioButConv1);
            this.groupBoxKonwersja.Controls.Add(this.radioButConv2);
            this.groupBoxKonwersja.Location = new System.Drawing.Point(450, 95);
            this.groupBoxKonwersja.Name = "groupBoxKonwersja";
            this.groupBoxKonwersja.Size = new System.Drawing.Size(220, 75);
            this.groupBoxKonwersja.TabStop = false;
            this.groupBoxKonwersja.Text = "Metoda konwersji";
            // 
            // groupBoxPrzekaznik
            // 
            this.groupBoxPrzekaznik.Controls.Add(this.radioButtonRelayMethodeArea);
            this.groupBoxPrzekaznik.Controls.Add(this.radioButtonRelayMethodeHysteresis);
            this.groupBoxPrzekaznik.Location = new System.Drawing.Point(450, 178);
            this.groupBoxPrzekaznik.Name = "groupBoxPrzekaznik";
            this.groupBoxPrzekaznik.Size = new System.Drawing.Size(220, 75);
            this.groupBoxPrzekaznik.TabStop = false;
            this.groupBoxPrzekaznik.Text = "Metoda obsługi przekaźnika";
            // 
            // checkBoxAutopodmiana
            // 
            this.checkBoxAutopodmiana.AutoSize = true;
            this.checkBoxAutopodmiana.Location = new System.Drawing.Point(690, 22);
            this.checkBoxAutopodmiana.Name = "checkBoxAutopodmiana";
            this.checkBoxAutopodmiana.Text = "Autopodmiana czujników";
            this.checkBoxAutopodmiana.UseVisualStyleBackColor = true;
            // 
            // butOdczytajUstawienia
            // 
            this.butOdczytajUstawienia.Location = new System.Drawing.Point(12, 270);
            this.butOdczytajUstawienia.Name = "butOdczytajUstawienia";
            this.butOdczytajUstawienia.Size = new System.Drawing.Size(160, 28);
            this.butOdczytajUstawienia.Text = "Odczytaj ustawienia";
            this.butOdczytajUstawienia.UseVisualStyleBackColor = true;
            this.butOdczytajUstawienia.Click += new System.EventHandler(this.butOdczytajUstawienia_Click);
            // 
            // butZapiszUstawienia
            // 
            this.butZapiszUstawienia.Location = new System.Drawing.Point(180, 270);
            this.butZapiszUstawienia.Name = "butZapiszUstawienia";
            this.butZapiszUstawienia.Size = new System.Drawing.Size(160, 28);
            this.butZapiszUstawienia.Text = "Zapisz ustawienia";
            this.butZapiszUstawienia.UseVisualStyleBackColor = true;
            this.butZapiszUstawienia.Click += new System.EventHandler(this.butZapiszUstawienia_Click);
            // 
            // butDomyslne
            // 
            this.butDomyslne.Location = new System.Drawing.Point(348, 270);
            this.butDomyslne.Name = "butDomyslne";
            this.butDomyslne.Size = new System.Drawing.Size(160, 28);
            this.butDomyslne.Text = "Ustawienia domyślne";
            this.butDomyslne.UseVisualStyleBackColor = true;
            this.butDomyslne.Click += new System.EventHandler(this.butDomyslne_Click);
            // 
            // textBoxAdresID
            // 
            this.textBoxAdresID.Location = new System.Drawing.Point(12, 22);
            this.textBoxAdresID.Name = "textBoxAdresID";
            this.textBoxAdresID.Size = new System.Drawing.Size(100, 20);
            // 
            // radioButton115200
            // 
            this.radioButton115200.AutoSize = true;
            this.radioButton115200.Location = new System.Drawing.Point(12, 20);
            this.radioButton115200.Name = "radioButton115200";
            this.radioButton115200.Text = "115200";
            this.radioButton115200.UseVisualStyleBackColor = true;
            // 
            // radioButton19200
            // 
            this.radioButton19200.AutoSize = true;
            this.radioButton19200.Location = new System.Drawing.Point(12, 44);
            this.radioButton19200.Name = "radioButton19200";
            this.radioButton19200.Text = "19200";
            this.radioButton19200.UseVisualStyleBackColor = true;
            // 
            // radioButton9600
            // 
            this.radioButton9600.AutoSize = true;
            this.radioButton9600.Location = new System.Drawing.Point(12, 68);
            this.radioButton9600.Name = "radioButton9600";
            this.radioButton9600.Text = "9600";
            this.radioButton9600.UseVisualStyleBackColor = true;
            // 
            // radioButton4800
            // 
            this.radioButton4800.AutoSize = true;
            this.radioButton4800.Location = new System.Drawing.Point(12, 92);
            this.radioButton4800.Name = "radioButton4800";
            this.radioButton4800.Text = "4800";
            this.radioButton4800.UseVisualStyleBackColor = true;
            // 
            // radioButton2400
            // 
            this.radioButton2400.AutoSize = true;
            this.radioButton2400.Location = new System.Drawing.Point(12, 116);
            this.radioButton2400.Name = "radioButton2400";
            this.radioButton2400.Text = "2400";
            this.radioButton2400.UseVisualStyleBackColor = true;
            // 
            // radioButParNone
            // 
            this.radioButParNone.AutoSize = true;
            this.radioButParNone.Location = new System.Drawing.Point(12, 20);
            this.radioButParNone.Name = "radioButParNone";
            this.radioButParNone.Text = "Brak";
            this.radioButParNone.UseVisualStyleBackColor = true;
            // 
            // radioButPariEven
            // 
            this.radioButPariEven.AutoSize = true;
            this.radioButPariEven.Location = new System.Drawing.Point(12, 44);
            this.radioButPariEven.Name = "radioButPariEven";
            this.radioButPariEven.Text = "Parzysta";
            this.radioButPariEven.UseVisualStyleBackColor = true;
            // 
            // radioButPariOdd
            // 
            this.radioButPariOdd.AutoSize = true;
            this.radioButPariOdd.Location = new System.Drawing.Point(12, 68);
            this.radioButPariOdd.Name = "radioButPariOdd";
            this.radioButPariOdd.Text = "Nieparzysta";
            this.radioButPariOdd.UseVisualStyleBackColor = true;
            // 
            // radioButStopB_0
            // 
            this.radioButStopB_0.AutoSize = true;
            this.radioButStopB_0.Location = new System.Drawing.Point(12, 20);
            this.radioButStopB_0.Name = "radioButStopB_0";
            this.radioButStopB_0.Text = "1";
            this.radioButStopB_0.UseVisualStyleBackColor = true;
            // 
            // radioButStopB_1
            // 
            this.radioButStopB_1.AutoSize = true;
            this.radioButStopB_1.Location = new System.Drawing.Point(12, 44);
            this.radioButStopB_1.Name = "radioButStopB_1";
            this.radioButStopB_1.Text = "1,5";
            this.radioButStopB_1.UseVisualStyleBackColor = true;
            // 
            // radioButStopB_2
            // 
            this.radioButStopB_2.AutoSize = true;
            this.radioButStopB_2.Location = new System.Drawing.Point(12, 68);
            this.radioButStopB_2.Name = "radioButStopB_2";
            this.radioButStopB_2.Text = "2";
            this.radioButStopB_2.UseVisualStyleBackColor = true;
            // 
            // radioButRead1
            // 
            this.radioButRead1.AutoSize = true;
            this.radioButRead1.Location = new System.Drawing.Point(12, 20);
            this.radioButRead1.Name = "radioButRead1";
            this.radioButRead1.Text = "Metoda 1";
            this.radioButRead1.UseVisualStyleBackColor = true;
            // 
            // radioButRead2
            // 
            this.radioButRead2.AutoSize = true;
            this.radioButRead2.Location = new System.Drawing.Point(12, 44);
            this.radioButRead2.Name = "radioButRead2";
            this.radioButRead2.Text = "Metoda 2";
            this.radioButRead2.UseVisualStyleBackColor = true;
            // 
            // radioButConv1
            // 
            this.radioButConv1.AutoSize = true;
            this.radioButConv1.Location = new System.Drawing.Point(12, 20);
            this.radioButConv1.Name = "radioButConv1";
            this.radioButConv1.Text = "Konwersja 1";
            this.radioButConv1.UseVisualStyleBackColor = true;
            // 
            // radioButConv2
            // 
            this.radioButConv2.AutoSize = true;
            this.radioButConv2.Location = new System.Drawing.Point(12, 44);
            this.radioButConv2.Name = "radioButConv2";
            this.radioButConv2.Text = "Konwersja 2";
            this.radioButConv2.UseVisualStyleBackColor = true;
            // 
            // radioButtonRelayMethodeArea
            // 
            this.radioButtonRelayMethodeArea.AutoSize = true;
            this.radioButtonRelayMethodeArea.Location = new System.Drawing.Point(12, 20);
            this.radioButtonRelayMethodeArea.Name = "radioButtonRelayMethodeArea";
            this.radioButtonRelayMethodeArea.Text = "Przedział";
            this.radioButtonRelayMethodeArea.UseVisualStyleBackColor = true;
            // 
            // radioButtonRelayMethodeHysteresis
            // 
            this.radioButtonRelayMethodeHysteresis.AutoSize = true;
            this.radioButtonRelayMethodeHysteresis.Location = new System.Drawing.Point(12, 44);
            this.radioButtonRelayMethodeHysteresis.Name = "radioButtonRelayMethodeHysteresis";
            this.radioButtonRelayMethodeHysteresis.Text = "Histereza";
            this.radioButtonRelayMethodeHysteresis.UseVisualStyleBackColor = true;
            // 
            // labelSSID
            // 
            this.labelSSID.AutoSize = true;
            this.labelSSID.Location = new System.Drawing.Point(12, 15);
            this.labelSSID.Name = "labelSSID";
            this.labelSSID.Text = "Nazwa sieci (SSID)";
            // 
            // textBoxSSID
            // 
            this.textBoxSSID.Location = new System.Drawing.Point(140, 12);
            this.textBoxSSID.Name = "textBoxSSID";
            this.textBoxSSID.Size = new System.Drawing.Size(200, 20);
            // 
            // labelPASS
            // 
            this.labelPASS.AutoSize = true;
            this.labelPASS.Location = new System.Drawing.Point(12, 45);
            this.labelPASS.Name = "labelPASS";
            this.labelPASS.Text = "Hasło";
            // 
            // textBoxPASS
            // 
            this.textBoxPASS.Location = new System.Drawing.Point(140, 42);
            this.textBoxPASS.Name = "textBoxPASS";
            this.textBoxPASS.Size = new System.Drawing.Size(200, 20);
            // 
            // checkBoxWiFiActive
            // 
            this.checkBoxWiFiActive.AutoSize = true;
            this.checkBoxWiFiActive.Location = new System.Drawing.Point(140, 72);
            this.checkBoxWiFiActive.Name = "checkBoxWiFiActive";
            this.checkBoxWiFiActive.Text = "Wi-Fi włączone";
            this.checkBoxWiFiActive.UseVisualStyleBackColor = true;
            // 
            // butWiFiZapisz
            // 
            this.butWiFiZapisz.Location = new System.Drawing.Point(12, 100);
            this.butWiFiZapisz.Name = "butWiFiZapisz";
            this.butWiFiZapisz.Size = new System.Drawing.Size(160, 28);
            this.butWiFiZapisz.Text = "Zapisz w urządzeniu";
            this.butWiFiZapisz.UseVisualStyleBackColor = true;
            this.butWiFiZapisz.Click += new System.EventHandler(this.butWiFiZapisz_Click);
            // 
            // butWiFiOdczytaj
            // 
            this.butWiFiOdczytaj.Location = new System.Drawing.Point(180, 100);
            this.butWiFiOdczytaj.Name = "butWiFiOdczytaj";
            this.butWiFiOdczytaj.Size = new System.Drawing.Size(160, 28);
            this.butWiFiOdczytaj.Text = "Odczytaj z urządzenia";
            this.butWiFiOdczytaj.UseVisualStyleBackColor = true;
            this.butWiFiOdczytaj.Click += new System.EventHandler(this.butWiFiOdczytaj_Click);
            // 
            // groupBoxWiFiStatus
            // 
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi1);
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi2);
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi3);
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi4);
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi5);
            this.groupBoxWiFiStatus.Controls.Add(this.labelWiFi6);
            this.groupBoxWiFiStatus.Location = new System.Drawing.Point(370, 12);
            this.groupBoxWiFiStatus.Name = "groupBoxWiFiStatus";
            this.groupBoxWiFiStatus.Size = new System.Drawing.Size(460, 180);
            this.groupBoxWiFiStatus.TabStop = false;
            this.groupBoxWiFiStatus.Text = "Stan modułu Wi-Fi";
            // 
            // labelWiFi1
            // 
            this.labelWiFi1.AutoSize = true;
            this.labelWiFi1.Location = new System.Drawing.Point(12, 22);
            this.labelWiFi1.Name = "labelWiFi1";
            this.labelWiFi1.Text = "";
            // 
            // labelWiFi2
            // 
            this.labelWiFi2.AutoSize = true;
            this.labelWiFi2.Location = new System.Drawing.Point(12, 47);
            this.labelWiFi2.Name = "labelWiFi2";
            this.labelWiFi2.Text = "";
            // 
            // labelWiFi3
            // 
            this.labelWiFi3.AutoSize = true;
            this.labelWiFi3.Location = new System.Drawing.Point(12, 72);
            this.labelWiFi3.Name = "labelWiFi3";
            this.labelWiFi3.Text = "";
            // 
            // labelWiFi4
            // 
            this.labelWiFi4.AutoSize = true;
            this.labelWiFi4.Location = new System.Drawing.Point(12, 97);
            this.labelWiFi4.Name = "labelWiFi4";
            this.labelWiFi4.Text = "";
            // 
            // labelWiFi5
            // 
            this.labelWiFi5.AutoSize = true;
            this.labelWiFi5.Location = new System.Drawing.Point(12, 122);
            this.labelWiFi5.Name = "labelWiFi5";
            this.labelWiFi5.Text = "";
            // 
            // labelWiFi6
            // 
            this.labelWiFi6.AutoSize = true;
            this.labelWiFi6.Location = new System.Drawing.Point(12, 147);
            this.labelWiFi6.Name = "labelWiFi6";
            this.labelWiFi6.Text = "";
            // 
            // BW_monit
            // 
            this.BW_monit.WorkerSupportsCancellation = true;
            this.BW_monit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_monit_DoWork);
            // 
            // BW_WiFI_monit
            // 
            this.BW_WiFI_monit.WorkerSupportsCancellation = true;
            this.BW_WiFI_monit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_WiFI_monit_DoWork);
            // 
            // timerReadSearchedSensors
            // 
            this.timerReadSearchedSensors.Interval = 2000;
            this.timerReadSearchedSensors.Tick += new System.EventHandler(this.timerReadSearchedSensors_Tick);
            // 
            // timerTables
            // 
            this.timerTables.Enabled = true;
            this.timerTables.Interval = 500;
            this.timerTables.Tick += new System.EventHandler(this.timerTables_Tick);
            // 
            // MainWindowView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1060, 680);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainWindowView";
            this.Text = "DalleVia";
            this.groupBoxWiFiStatus.ResumeLayout(false);
            this.groupBoxWiFiStatus.PerformLayout();
            this.groupBoxPrzekaznik.ResumeLayout(false);
            this.groupBoxPrzekaznik.PerformLayout();
            this.groupBoxKonwersja.ResumeLayout(false);
            this.groupBoxKonwersja.PerformLayout();
            this.groupBoxOdczyt.ResumeLayout(false);
            this.groupBoxOdczyt.PerformLayout();
            this.groupBoxStop.ResumeLayout(false);
            this.groupBoxStop.PerformLayout();
            this.groupBoxParzystosc.ResumeLayout(false);
            this.groupBoxParzystosc.PerformLayout();
            this.groupBoxPredkosc.ResumeLayout(false);
            this.groupBoxPredkosc.PerformLayout();
            this.groupBoxAdres.ResumeLayout(false);
            this.groupBoxAdres.PerformLayout();
            this.tabPageWiFi.ResumeLayout(false);
            this.tabPageWiFi.PerformLayout();
            this.tabPageUstawienia.ResumeLayout(false);
            this.tabPageUstawienia.PerformLayout();
            this.tabPageCzujniki.ResumeLayout(false);
            this.tabPageCzujniki.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabCzujnikiWPamieci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabCzujWysz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuPort;
        private System.Windows.Forms.ToolStripMenuItem menuCSV;
        private System.Windows.Forms.ToolStripMenuItem menuEksportCSV;
        private System.Windows.Forms.ToolStripMenuItem menuImportCSV;
        private System.Windows.Forms.ToolStripMenuItem menuPomoc;
        private System.Windows.Forms.ToolStripMenuItem menuWersja;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageCzujniki;
        private System.Windows.Forms.TabPage tabPageUstawienia;
        private System.Windows.Forms.TabPage tabPageWiFi;
        public System.Windows.Forms.DataGridView TabCzujnikiWPamieci;
        public System.Windows.Forms.DataGridView TabCzujWysz;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKod;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOpis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTemperatura;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnRozdzielczosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKorektaTemp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnPrzekaznik;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnZalaczenie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWylaczenie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWilgotnosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKorektaWilg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCisnienie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKorektaCisn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszKod;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszTemperatura;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszWilgotnosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWyszCisnienie;
        private System.Windows.Forms.Button butWczytaj;
        private System.Windows.Forms.Button butZapiszCzujniki;
        private System.Windows.Forms.Button butSzukaj;
        public System.Windows.Forms.Button butOnline;
        private System.Windows.Forms.Label labelZapisane;
        private System.Windows.Forms.Label labelWyszukane;
        private System.Windows.Forms.GroupBox groupBoxAdres;
        private System.Windows.Forms.GroupBox groupBoxPredkosc;
        private System.Windows.Forms.GroupBox groupBoxParzystosc;
        private System.Windows.Forms.GroupBox groupBoxStop;
        private System.Windows.Forms.GroupBox groupBoxOdczyt;
        private System.Windows.Forms.GroupBox groupBoxKonwersja;
        private System.Windows.Forms.GroupBox groupBoxPrzekaznik;
        public System.Windows.Forms.CheckBox checkBoxAutopodmiana;
        private System.Windows.Forms.Button butOdczytajUstawienia;
        private System.Windows.Forms.Button butZapiszUstawienia;
        private System.Windows.Forms.Button butDomyslne;
        public System.Windows.Forms.TextBox textBoxAdresID;
        public System.Windows.Forms.RadioButton radioButton115200;
        public System.Windows.Forms.RadioButton radioButton19200;
        public System.Windows.Forms.RadioButton radioButton9600;
        public System.Windows.Forms.RadioButton radioButton4800;
        public System.Windows.Forms.RadioButton radioButton2400;
        public System.Windows.Forms.RadioButton radioButParNone;
        public System.Windows.Forms.RadioButton radioButPariEven;
        public System.Windows.Forms.RadioButton radioButPariOdd;
        public System.Windows.Forms.RadioButton radioButStopB_0;
        public System.Windows.Forms.RadioButton radioButStopB_1;
        public System.Windows.Forms.RadioButton radioButStopB_2;
        public System.Windows.Forms.RadioButton radioButRead1;
        public System.Windows.Forms.RadioButton radioButRead2;
        public System.Windows.Forms.RadioButton radioButConv1;
        public System.Windows.Forms.RadioButton radioButConv2;
        public System.Windows.Forms.RadioButton radioButtonRelayMethodeArea;
        public System.Windows.Forms.RadioButton radioButtonRelayMethodeHysteresis;
        private System.Windows.Forms.Label labelSSID;
        public System.Windows.Forms.TextBox textBoxSSID;
        private System.Windows.Forms.Label labelPASS;
        public System.Windows.Forms.TextBox textBoxPASS;
        public System.Windows.Forms.CheckBox checkBoxWiFiActive;
        private System.Windows.Forms.Button butWiFiZapisz;
        private System.Windows.Forms.Button butWiFiOdczytaj;
        private System.Windows.Forms.GroupBox groupBoxWiFiStatus;
        private System.Windows.Forms.Label labelWiFi1;
        private System.Windows.Forms.Label labelWiFi2;
        private System.Windows.Forms.Label labelWiFi3;
        private System.Windows.Forms.Label labelWiFi4;
        private System.Windows.Forms.Label labelWiFi5;
        private System.Windows.Forms.Label labelWiFi6;
        public System.ComponentModel.BackgroundWorker BW_monit;
        public System.ComponentModel.BackgroundWorker BW_WiFI_monit;
        public System.Windows.Forms.Timer timerReadSearchedSensors;
        private System.Windows.Forms.Timer timerTables;
    }
}
