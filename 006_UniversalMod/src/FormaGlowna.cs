/*
 * This is the main form of a step-by-step wizard. The constructor starts a splash screen on its
 * own thread and reads the dongle serial number. On load, the form reads an ini file named after
 * the executable. That file names three more ini files, and the form loads them, applies
 * translated texts and role-based menu visibility, sizes the panels and builds the Root step. The
 * Next and Previous buttons save the current step's parameters, look the step up in the Wizards
 * section of inIni, and rebuild the type and parameter panels. When the step's next value is
 * CLOSE, the chosen definition is written to outIni and prepared under a fresh splash screen, and
 * then the form closes.
 */
#region USING
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Threading;

using System.Data.SqlServerCe;
using System.Diagnostics;


using Skybound.VisualTips;
using System.Runtime.InteropServices;
#endregion

namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {
        #region DLL
        /// <summary>
        /// Native entry point, called once at the end of the constructor; if the DLL or the entry
        /// point cannot be found, the call throws there.
        /// </summary>
        [DllImport("SECURITY.DLL", EntryPoint = "utDLLGetDongleSerialNumber", ExactSpelling = true)]
        public static extern int utDLLGetDongleSerialNumber();
        #endregion

        #region PUBLIC_FIELD
        /// <summary>
        /// Stays -1 until the constructor stores the dongle serial returned by the native call.
        /// </summary>
        protected int keyNumber = -1;
        
        /// <summary>
        /// Current selection key: it is the section passed to ZapiszParametry, ReadKeys and
        /// AddParametrsFields, and the key looked up in the Wizards section; Form1_Load reads it
        /// right after DodajTypDefinicji("Root"), so it must name a valid section by then.
        /// </summary>
        public string ostatnioWybrany;
        /// <summary>
        /// When non-empty, it overrides ostatnioWybrany as the definition written on finish.
        /// </summary>
        public string ostatnioWybranyByPictureChoice = "";
        public string ostatnioWybranaDefinicja;

        public bool showOtherAccessory;
        public bool showAllDoorWithReplacements;

        public string oczekiwanyTypFrontu;
        public string originalnyTypFrontu;

        public string FusionCatalogueId;

        /// <summary>
        /// The four ini handles below stay null until Form1_Load creates them from names listed in
        /// confIni.
        /// </summary>
        public Dalmerio.CIni outIni;
        public Dalmerio.CIni inIni;
        public Dalmerio.CIni confIni;
        public Dalmerio.CIni defIni;
        /// <summary>
        /// Step recorded as the navigation key when moving forward; set to "Root" at load and
        /// replaced on each Next or Previous.
        /// </summary>
        public string aktualnyWizard;
        public UnitPictureBoxOne lastChoice;
        public PictureBoxEx PictureBoxChoiceLastChoice;
        /// <summary>
        /// The current culture's decimal separator, captured once at load.
        /// </summary>
        public string decimalNumberSeparator;

        public string lastNameFilter = "";
        public string lastCodeFilter = "";
        public int PictureBoxMultiChoiceFlowControl = 0;
        #endregion


        #region FIELDS
        /// <summary>
        /// Windows mouse-wheel message number (0x020A).
        /// </summary>
        private const int WM_MOUSEWHEEL = 522;

        /// <summary>
        /// Timestamps from constructor start to load end; their difference goes to Debug output.
        /// </summary>
        protected DateTime dtStart, dtEnd;

        /// <summary>
        /// volatile because the splash thread writes it and the UI thread polls it in busy-wait
        /// loops.
        /// </summary>
        protected volatile SplashScreen ss = null;
        protected Thread _splashScreenThread = null;
        /// <summary>
        /// Reset to 0 on finish, just before PrepareDefinition is called with 0.
        /// </summary>
        protected int iTempParam = 0;

        /// <summary>
        /// True only when [General] objLinkAccessoryMode in confIni is exactly "1"; it switches the
        /// finish path to TEMP_DEF_ACCESSORY.
        /// </summary>
        public bool objLinkAccessoryMode = false;

        private DataGridView.HitTestInfo hitCell;

        /// <summary>
        /// Set to true only for the Administrator run type.
        /// </summary>
        private bool ContextMenuStripEnabled = false;

        /// <summary>
        /// Set just before the process is ended on a close request from SettingsProgram.
        /// </summary>
        private bool forceClosed = false;
        #endregion

        #region CONTROLS
        private IContainer components = null;
        private Button btNext;
        private Button btPrev;
        private FlowLayoutPanel Flow_typy;
        private GroupBox tab1_gbParam;
        private GroupBox tab1_gbTyp;
        private FlowLayoutPanel Flow_Parametry;
        private VisualTipProvider visualTipProvider1;
        private Label Label_Pytanie;
        private Panel tab1_panelTyt;
        private Button endBtn;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelJedn;
        private ContextMenuStrip AdminPopUp1;
        private ToolStripMenuItem dodajTypDefinicjiToolStripMenuItem;
        private ToolStripMenuItem przeładujToolStripMenuItem;
        private ToolStripMenuItem edytujToolStripMenuItem;
        private ToolStripMenuItem usuńToolStripMenuItem;
        private ToolStripMenuItem zmieńLogoToolStripMenuItem;
        private OpenFileDialog openFileDialogKreator;
        private ToolStripMenuItem zmieńPytanieToolStripMenuItem;
        private ToolStripMenuItem poprzedniEkranToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem zmieńEtykietęEkranuToolStripMenuItem;
        private ToolStripMenuItem aktualnaEtykietaToolStripMenuItem;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripMenuItem aktualnieToolStripMenuItem;
        private ToolStripMenuItem zatwierToolStripMenuItem;
        private ToolStripMenuItem zatwierdzToolStripMenuItem;
        private ToolStripMenuItem dodajNowyParametrToolStripMenuItem;
        private ToolStripMenuItem EdytujParametrToolStripMenuItem;
        private ToolStripMenuItem usuńIstniejacyParametrToolStripMenuItem;
        private ToolStripMenuItem przesunWGoreOJedenToolStripMenuItem;
        private ToolStripMenuItem przesunWDolOJedenToolStripMenuItem;
        private ToolStripMenuItem przesunNaGoreToolStripMenuItem;
        private ToolStripMenuItem przesunNaDolToolStripMenuItem;
        private ToolStripMenuItem ustawieniaToolStripMenuItem;
        private ToolStripMenuItem dodajDoSzablonówToolStripMenuItem;
        private PictureBox logoFirmy;
        private ToolStripMenuItem zmieńNazwęKrokuToolStripMenuItem;
        private ToolStripMenuItem aktualnieToolStripMenuItem1;
        private ToolStripComboBox toolStripComboBox2;
        private ToolStripMenuItem oKToolStripMenuItem;
        private ToolStripMenuItem parametryToolStripMenuItem;
        private ToolStripMenuItem przywróćUstawieniaFabryczneToolStripMenuItem;
        private ToolStripMenuItem zapiszJakoMojeUstawieniaToolStripMenuItem;
        private ToolStripMenuItem przywróćMojeUstawieniaToolStripMenuItem;
        private NumericUpDown numericUpDown1;
        private ErrorProvider licenseErrorProvider;
        private PictureBox pictureBox1;
        private ToolStripDropDownButton toolStripDBSettings;
        private ToolStripMenuItem mnożnikiToolStripMenuItem;
        private ToolStripMenuItem mnożnikiToolStripMenuItem1;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem licencjeToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusWyniki;
        private ToolStripMenuItem DBAccesoriesItem;
        private ToolStripDropDownButton toolStripFilter;
        private ToolStripMenuItem pokażINNEToolStripMenuItem;
        private ToolStripMenuItem ukryjINNEToolStripMenuItem;
        private ToolStripMenuItem pokażInneTypyFrontówToolStripMenuItem;
        private ToolStripMenuItem ukryjInneTypyFrontówToolStripMenuItem;
        private Button btnSaveDB;
        #endregion

       
        #region PUBLIC FUNCTION

        /// <summary>
        /// Appends "timestamp&lt;TAB&gt;message" to LogExtends.log, opening and closing the file on
        /// every call; the relative path resolves against the current directory, and an I/O failure
        /// propagates to the caller.
        /// </summary>
        protected void AddLog(string message)
        {
            using (StreamWriter w = new StreamWriter("LogExtends.log",true)) 
            {
                w.WriteLine(string.Format("{0}\t{1}",DateTime.Now,message));
            }
        }

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// The splash thread starts before InitializeComponent, so the splash can appear while the
        /// controls are built; the dongle is read last.
        /// </summary>
        public FormaGlowna()
        {
            // Test log
            AddLog("-------------Nowa Sesja---------------");
            dtStart = DateTime.Now;
            AddLog("Wątek nowego okna"); 
            _splashScreenThread = new Thread(new ThreadStart(ShowSplashScreen));
            // A background thread, so an open splash cannot keep the process alive after the main
            // form ends.
            _splashScreenThread.IsBackground = true;
            _splashScreenThread.Start();
            AddLog("Nowe okno utworzone");

            AddLog("Inicjalizacja komponentów");
            InitializeComponent();
            AddLog("Inicjalizacja zakończone");
            AddLog("Przed pobranie numeru klucza");
            keyNumber = utDLLGetDongleSerialNumber();
            AddLog("Pobranie numeru klucza: " +keyNumber);
        }
        #endregion



        #region FUNCTIONS
         /// <summary>
         /// Runs on the splash thread: ss becomes non-null as soon as the form object exists,
         /// before Application.Run shows it and pumps its messages on this thread until it closes.
         /// </summary>
         private void ShowSplashScreen()
        {
            ss = new SplashScreen();
            ss.TopMost = true;
            Application.Run(ss);
        }

         /// <summary>
         /// Builds a new top-most splash form on the calling thread without starting a message loop
         /// for it.
         /// </summary>
         private void ShowSplashScreenReload()
         {
             ss = new SplashScreen();
             ss.TopMost = true;
         }

        /// <summary>
        /// Returns the translation at index, or def when the table holds "ERROR"; for example, if
        /// index 50000 is untranslated, the call returns "*Inicjalizacja programu...".
        /// </summary>
        protected string GetTranslation(string def, int index)
        {
            string trans = SettingsProgram.Trans[index];
            if (trans.Equals("ERROR"))
                trans = def;

            return trans;
        }
         
        /*******************************************************************************
         * ***************MAIN FUNCTION  - LOADING A LOT OF INFORMATIONS ****************
         * *****************************************************************************/

        public SqlCeDataAdapter da = new SqlCeDataAdapter();
        public DataTable dt = new DataTable();

        /// <summary>
        /// The order matters: confIni must be read first because it names the other ini files, and
        /// SettingsProgram.Initialize must run before any Trans lookup.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            showOtherAccessory = false;
            showAllDoorWithReplacements = true;

            //Wczytanie plików inicjalizcyjnych
            string stSciezkaProgramu = Application.ExecutablePath.ToString();
            AddLog(string.Format("Ścieżka dostępu: {0}", stSciezkaProgramu));
            //Na ich podstawie utworzenie plików z parametrami i predefiniacjami
            string[] tabSciezkaProgramu = stSciezkaProgramu.Split('\\', '/');
            // Example: "C:\App\UniversalMod.exe" gives "UniversalMod.exe" and then
            // "UniversalMod.ini"; only the text before the first dot is kept, so
            // "Universal.Mod.exe" would give "Universal.ini".
            string stNazwaPliku = tabSciezkaProgramu[tabSciezkaProgramu.Length - 1];
            string[] tabNazwaPliku = stNazwaPliku.Split('.');
            string stNazwaIniPliku = tabNazwaPliku[0] + ".ini";

            AddLog(String.Format("Wczytywanie plików ini: {0}", stNazwaIniPliku));
            confIni = new CIniExtends(Application.StartupPath + "\\" + stNazwaIniPliku, Encoding.Default);

            string stNazwaDefiniowanegoPlikuIn = confIni.ReadValue("IniFiles", "inPreflist", 1);
            inIni = new CIniExtends(Application.StartupPath + "\\" + stNazwaDefiniowanegoPlikuIn);
            // Each ini buffer is enlarged right after construction, before any read.
            inIni.BufferLen = 32767;


            string stNazwaDefiniowanegoPlikuParam = confIni.ReadValue("IniFiles", "paramPreflist", 1);
            AddLog(String.Format("Wczytywanie plików ini: {0}", stNazwaDefiniowanegoPlikuParam));
            outIni = new CIniExtends(Application.StartupPath + "\\" + stNazwaDefiniowanegoPlikuParam, Encoding.Default);
            outIni.BufferLen = 32767;

            string stNazwaDefiniowanegoPlikuDef = confIni.ReadValue("IniFiles", "defPreflist", 1);
            defIni = new CIniExtends(Application.StartupPath + "\\" + stNazwaDefiniowanegoPlikuDef, Encoding.Default);
            defIni.BufferLen = 32767;

            string DBfile = confIni.ReadValue("dbFiles", "configDataBase", 1);

            // Any value other than exactly "1" leaves accessory mode off.
            if (confIni.ReadValue("General", "objLinkAccessoryMode", 1).ToString() == "1")
                objLinkAccessoryMode = true;

            // Cleared on every start; this is the section the accessory finish path later passes
            // to PrepareDefinition.
            defIni.RemoveSection("TEMP_DEF_ACCESSORY");
            
            //Wczytanie minimalnych danych do inicjalizacji programu
            string AppName = inIni.ReadValue("General", "AppName", 1);
            string lang = confIni.ReadValue("General", "Lang", 1);

            // Subscribed before Initialize, so a close request raised during initialization is
            // already handled.
            SettingsProgram.NeedCloseApp += new SettingProgramNotify(SettingsProgram_NeedCloseApp);
            SettingsProgram.Initialize(lang);

            // ss may still be null if the splash thread has not created its form yet; progress
            // updates are then simply skipped.
            if (ss != null)
                ss.SetProgress(GetTranslation("*Inicjalizacja programu...", 50000), 3);


            //Poprawienie ustawienie obrazków
            logoFirmy.ImageLocation = Application.StartupPath + "\\" + confIni.ReadValue("General", "Logo", 1);
            // The status label shows Trans[104] followed by the unit name from confIni.
            toolStripStatusLabelJedn.Text = SettingsProgram.Trans[104] + confIni.ReadValue("General", "Jednostka", 1);

            decimalNumberSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString();

            lastChoice = new UnitPictureBoxOne();
            lastChoice.BorderColor = Color.Black;

            PictureBoxChoiceLastChoice = new PictureBoxEx();

            if (ss != null)
                ss.SetProgress(GetTranslation("*Wczytywanie ustawień programu...", 50001), 10);

            //Ustawienie widoczności odpowiednich pozycji menu kontekstowego
            if (SettingsProgram.Type == TypeOfRunning.Administrator)
            {
                przeładujToolStripMenuItem.Visible = true;
                dodajTypDefinicjiToolStripMenuItem.Visible = true;
                edytujToolStripMenuItem.Visible = true;
                usuńToolStripMenuItem.Visible = true;
                zmieńLogoToolStripMenuItem.Visible = true;
                zmieńPytanieToolStripMenuItem.Visible = true;
                poprzedniEkranToolStripMenuItem.Visible = true;
                zmieńEtykietęEkranuToolStripMenuItem.Visible = true;
                dodajNowyParametrToolStripMenuItem.Visible = true;
                EdytujParametrToolStripMenuItem.Visible = true;
                usuńIstniejacyParametrToolStripMenuItem.Visible = true;
                przesunWGoreOJedenToolStripMenuItem.Visible = true;
                przesunWDolOJedenToolStripMenuItem.Visible = true;
                przesunNaGoreToolStripMenuItem.Visible = true;
                przesunNaDolToolStripMenuItem.Visible = true;
                ustawieniaToolStripMenuItem.Visible = true;
                zmieńNazwęKrokuToolStripMenuItem.Visible = true;
                ContextMenuStripEnabled = true;
            }
            else
            {
                przeładujToolStripMenuItem.Visible = false;
                dodajTypDefinicjiToolStripMenuItem.Visible = false;
                edytujToolStripMenuItem.Visible = false;
                usuńToolStripMenuItem.Visible = false;
                zmieńLogoToolStripMenuItem.Visible = false;
                zmieńPytanieToolStripMenuItem.Visible = false;
                poprzedniEkranToolStripMenuItem.Visible = false;
                zmieńEtykietęEkranuToolStripMenuItem.Visible = false;
                dodajNowyParametrToolStripMenuItem.Visible = false;
                EdytujParametrToolStripMenuItem.Visible = false;
                usuńIstniejacyParametrToolStripMenuItem.Visible = false;
                przesunWGoreOJedenToolStripMenuItem.Visible = false;
                przesunWDolOJedenToolStripMenuItem.Visible = false;
                przesunNaGoreToolStripMenuItem.Visible = false;
                przesunNaDolToolStripMenuItem.Visible = false;
                ustawieniaToolStripMenuItem.Visible = false;
                zmieńNazwęKrokuToolStripMenuItem.Visible = false;
            }

            if (ss != null)
                ss.SetProgress(GetTranslation("*Wczytywanie danych...", 50002), 30);
            if (SettingsProgram.Type == TypeOfRunning.AdministratorDB)
            {
                DBAccesoriesItem.Visible = true;
            }


            //Ustawienie wartości z pliku języka
            tab1_gbTyp.Text = SettingsProgram.Trans[101];
            tab1_gbParam.Text = SettingsProgram.Trans[102];
            endBtn.Text = SettingsProgram.Trans[103];

            przeładujToolStripMenuItem.Text = SettingsProgram.Trans[201];
            dodajTypDefinicjiToolStripMenuItem.Text = SettingsProgram.Trans[202];
            edytujToolStripMenuItem.Text = SettingsProgram.Trans[203];
            usuńToolStripMenuItem.Text = SettingsProgram.Trans[204];
            zmieńLogoToolStripMenuItem.Text = SettingsProgram.Trans[205];
            zmieńPytanieToolStripMenuItem.Text = SettingsProgram.Trans[206];
            poprzedniEkranToolStripMenuItem.Text = SettingsProgram.Trans[207];
            zmieńEtykietęEkranuToolStripMenuItem.Text = SettingsProgram.Trans[208];
            dodajNowyParametrToolStripMenuItem.Text = SettingsProgram.Trans[209];
            EdytujParametrToolStripMenuItem.Text = SettingsProgram.Trans[210];
            usuńIstniejacyParametrToolStripMenuItem.Text = SettingsProgram.Trans[211];
            przesunWGoreOJedenToolStripMenuItem.Text = SettingsProgram.Trans[212];
            przesunWDolOJedenToolStripMenuItem.Text = SettingsProgram.Trans[213];
            przesunNaGoreToolStripMenuItem.Text = SettingsProgram.Trans[214];
            przesunNaDolToolStripMenuItem.Text = SettingsProgram.Trans[215];
            dodajDoSzablonówToolStripMenuItem.Text = SettingsProgram.Trans[216];
            ustawieniaToolStripMenuItem.Text = SettingsProgram.Trans[217];
            aktualnieToolStripMenuItem.Text = SettingsProgram.Trans[218];
            aktualnaEtykietaToolStripMenuItem.Text = SettingsProgram.Trans[218];
            zatwierToolStripMenuItem.Text = SettingsProgram.Trans[219];
            zatwierdzToolStripMenuItem.Text = SettingsProgram.Trans[219];

            
            // AppName may be "Title@N": if Trans[N] is translated, it becomes the window title,
            // otherwise "Title" does; a non-numeric N makes Convert.ToInt16 throw.
            if (AppName.Contains(@"@"))
            {
                string[] tabAppName = AppName.Split('@');
                string val = SettingsProgram.Trans[Convert.ToInt16(tabAppName[1])];

                if (val != "ERROR")
                {
                    Text = val;
                }
                else
                {
                    Text = tabAppName[0];
                }
            }
            else
            {
                Text = AppName;
            }

            //Ustawienia rozmiaru 
            ClientSize = new Size(
                Convert.ToInt16(inIni.ReadValue("General", "AppSize", 1)),
                Convert.ToInt16(inIni.ReadValue("General", "AppSize", 2)));
            StartPosition = FormStartPosition.CenterScreen;
            tab1_gbTyp.Size = new Size(Convert.ToInt16(inIni.ReadValue("General", "TypePanelSize", 1)), tab1_gbTyp.Size.Height);
            // Example: with a client width of 1000 and a TypePanelSize of 300, the parameter box
            // sits at x=318 and is 670 wide.
            tab1_gbParam.Location = new Point(tab1_gbTyp.Size.Width + 18, tab1_gbParam.Location.Y);
            tab1_gbParam.Size = new Size(ClientSize.Width - tab1_gbTyp.Width - 30, tab1_gbParam.Size.Height);

            //Odczyt pytania
            Label_Pytanie.Text = inIni.ReadValue("Wizards", "Root", 2);

            AddLog("Dodaje definicję ROOT");
            // Must run before AddParametrsFields, which reads ostatnioWybrany.
            DodajTypDefinicji("Root");
            AddLog("Dodana definicję ROOT");

            //Załadowanie parametrów odczytanego pliku
            if (ss != null)
                ss.SetProgress(GetTranslation("*Generowanie UI...", 50003), 70);

            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            aktualnyWizard = "Root";

            // Elapsed time is measured from the constructor's start, so it includes component
            // initialization.
            dtEnd = DateTime.Now;
            TimeSpan elapsedSpan = dtEnd.Subtract(dtStart);

            if (ss != null)
                ss.SetProgress(GetTranslation("*Kończenie inicializacji...", 50004), 100);

            Debug.WriteLine("Time needed to loading data : " + elapsedSpan);

            // The splash thread is waited for until it has made its window, so the window is
            // closed here; if it is not shown yet, it closes as soon as it is.
            while (ss == null) Thread.Sleep(1);
            if (ss != null)
            {
                // Closes the startup splash, whether or not it has been shown yet.
                ss.CloseWindow();
            }
        }

        /// <summary>
        /// Maps the global license status to the error provider's icon; ERROR and NOLICENSE share
        /// the error icon, and any other status leaves the icon unchanged.
        /// </summary>
        private void CheckLicense() { 

            switch (UniversalMod.license.LicenseMenager.Current.GlobalStatus)
		    {
		    case UniversalMod.license.LicenseStatus.OK:
                    licenseErrorProvider.Icon = Properties.Resources.ok;
			    break;
		    case UniversalMod.license.LicenseStatus.WARNING:
                    licenseErrorProvider.Icon = Properties.Resources.attention;
			    break;
		    case UniversalMod.license.LicenseStatus.ERROR:
                    licenseErrorProvider.Icon = Properties.Resources.error;
			    break;
            case UniversalMod.license.LicenseStatus.NOLICENSE:
                    licenseErrorProvider.Icon = Properties.Resources.error;
			    break;
            }
        }

        public int tempDefNr = 0;

        /// <summary>
        /// forceClosed is set first, then the process ends at once with exit code -1.
        /// </summary>
        private void SettingsProgram_NeedCloseApp()
        {
            forceClosed = true;
            Environment.Exit(-1);
        }

        /// <summary>
        /// Relative data source, so it resolves against the current directory; the finish path
        /// closes this connection.
        /// </summary>
        public SqlCeConnection connSdf = new SqlCeConnection("Data Source=UniversalMod.sdf; ssce:Max Buffer Size = 262140");

        /// <summary>
        /// Next button: saves the current step, then either advances or, when the step's next value
        /// is CLOSE, writes the result and closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Form.ActiveForm.TopMost = false;
            // Saves under the current key before ostatnioWybrany is replaced by the new step.
            ZapiszParametry(ostatnioWybrany);

            // In the Wizards entry, field 1 is the next value, field 2 the question and field 3
            // the previous step; here field 1 is only compared with "CLOSE".
            string stNazwaOknaWizardNext = inIni.ReadValue("Wizards", ostatnioWybrany, 1);

            if (stNazwaOknaWizardNext != "CLOSE")
            {
                //Zapisanie nawigacji
                outIni.WriteValue("Parametry", "{" + aktualnyWizard + "}", "\"" + ostatnioWybrany + "\"", false);
                // The next screen is built from ostatnioWybrany itself, not from the Wizards value
                // read above.
                aktualnyWizard = ostatnioWybrany;

                //Dodanie odpowiedniego pytania
                Label_Pytanie.Text = inIni.ReadValue("Wizards", ostatnioWybrany, 2);

                //Dodanie odpowiedniego przycisku z wyborem typu
                DodajTypDefinicji(ostatnioWybrany);

                // Old parameter controls are removed before the new step's fields are added.
                Flow_Parametry.Controls.Clear();

                //Załadowanie docelowych parametrów

                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
            else
            {
                string stOstatnioWybrany;
                // A choice made by picture takes precedence over the regular selection.
                if (ostatnioWybranyByPictureChoice != "")
                {
                    stOstatnioWybrany = ostatnioWybranyByPictureChoice;
                }
                else
                {
                    stOstatnioWybrany = ostatnioWybrany;                
                }

                // With no selection, nothing is written and the form just closes without
                // DialogResult being set to OK here.
                if (stOstatnioWybrany != "")
                {
                    //Zapis definicji
                    outIni.WriteValue("Opcje", "Schemat_origin", stOstatnioWybrany, true);

                    // The splash thread is started again to show progress while the output file is
                    // written. ss is cleared and waited for, so the progress and the close below
                    // reach this new window, not the one from startup.
                    ss = null;
                    _splashScreenThread = new Thread(new ThreadStart(ShowSplashScreen));
                    _splashScreenThread.IsBackground = true;
                    _splashScreenThread.Start();
                    while (ss == null) Thread.Sleep(1);
                    
                    // Progress is only set if the new splash has not already been disposed.
                    if (ss != null&& !ss.IsWasDispose()) 
                        ss.SetProgress(GetTranslation("*Zapis danych do pliku...", 50005), 3);

                    iTempParam = 0;

                    //Mod accessory for configurator
                    //------------------------------
                    if (objLinkAccessoryMode)
                    {
                        // In accessory mode, the prepared definition comes from TEMP_DEF_ACCESSORY
                        // instead of the user's choice, and the objLinkAccessoryMode section is
                        // removed from outIni.
                        PrepareDefinition("TEMP_DEF_ACCESSORY", 0, string.Empty, string.Empty, string.Empty);
                        outIni.WriteValue("Opcje", "Schemat", "TEMP_DEF_0", true);
                        outIni.RemoveSection("objLinkAccessoryMode");
                    }
                    else
                    {
                        PrepareDefinition(stOstatnioWybrany, 0, string.Empty, string.Empty, string.Empty);
                        outIni.WriteValue("Opcje", "Schemat", "TEMP_DEF_0", true);
                    }
                    // Set before Close, so a caller that used ShowDialog sees OK.
                    DialogResult = DialogResult.OK;

                    // The progress splash is closed before the database connection and the form.
                    ss.CloseWindow();
                    connSdf.Close();
                }
                Close();
            }
        }

        /// <summary>
        /// Previous button: saves the current step, then moves to field 3 of its Wizards entry;
        /// "Start" means there is no earlier step, so only the save takes effect.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ZapiszParametry(ostatnioWybrany);

            string stOknoWizardBack = inIni.ReadValue("Wizards", ostatnioWybrany, 3);

            // Unlike Next, going back writes no navigation entry to outIni.
            if (stOknoWizardBack != "Start")
            {
                aktualnyWizard = stOknoWizardBack;

                //Dodanie odpowiedniego pytania
                Label_Pytanie.Text = inIni.ReadValue("Wizards", stOknoWizardBack, 2);

                //Dodanie odpowiedniego przycisku z wyborem typu
                DodajTypDefinicji(stOknoWizardBack);

                // The parameters are then loaded for ostatnioWybrany as it stands after
                // DodajTypDefinicji has run.
                Flow_Parametry.Controls.Clear();

                //Załadowanie docelowych parametrów
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
        }
      
        public bool sqlDataGridMode = false;
        #endregion

    }
}
