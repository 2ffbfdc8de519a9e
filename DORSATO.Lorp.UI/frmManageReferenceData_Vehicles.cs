/*
 * Builds a new vehicle reference list by joining three sources that the user loads into grids: the
 * current vehicle reference data (read through LorpSerializerHelper), a comma-separated
 * expected-values file and a comma-separated ID mapping file. Each load button clears its
 * DataTable and rebinds its grid. btnMatch_Click then walks the vehicle grid and finds each common
 * name's ID in the mapping grid, either directly or through the TankMappings alias table. When the
 * expected-values grid has that ID, it copies the ID's five values into tblNewVRD, which dgvFinal
 * shows. Matching reads the grids rather than the files, so the loads must come first; Save is
 * enabled only by a Match run and writes whatever dgvFinal then holds. Cell colours set during
 * matching record each outcome and later mark which mapping rows went unused; selecting a result
 * cell highlights related rows in the source grids.
 */
using DORSATO.Lorp.Common;
using DORSATO.Lorp.Common.Info;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DORSATO.Lorp.UI
{
    public partial class frmManageReferenceData_Vehicles : Form
    {
        /// <summary>
        /// Each text file is cut into fields on every comma, with no handling of quoted values, so
        /// a comma inside a value splits it in two.
        /// </summary>
        private char[] splitOnComma = new char[] { ',' };
        /// <summary>
        /// Lines are split only on the full platform newline, so a file whose line endings differ
        /// from it arrives as a single long line.
        /// </summary>
        private string[] splitOnNewLine = new string[] { Environment.NewLine }; 

        /// <summary>
        /// Rows of the vehicle reference data as loaded. The constructor fixes the column order and
        /// every grid lookup below uses those indexes: 4 is the common name and 10 is the Mapping
        /// status text.
        /// </summary>
        private DataTable tblVRD = new DataTable();
        /// <summary>
        /// Expected-values rows kept as raw strings, one per file line; btnMatch_Click parses
        /// fields 1 to 5 only when it copies them.
        /// </summary>
        private DataTable tblNewWN8 = new DataTable();
        /// <summary>
        /// ID mapping rows: cell 0 is the ID and cell 1 is the name that vehicle common names are
        /// compared with.
        /// </summary>
        private DataTable tblIDMapping = new DataTable();
        /// <summary>
        /// Result of the last Match run, in the same column order as tblVRD except that index 10
        /// carries the ID; btnSave_Click reads it back through dgvFinal by index.
        /// </summary>
        private DataTable tblNewVRD = new DataTable();

        /// <summary>
        /// Aliases from a vehicle common name to the name used in the mapping file, tried only when
        /// the common name itself is not found in the mapping grid. An empty value marks a name
        /// known to have no alias. Keys are compared exactly and case-sensitively, so "Pz.Jg. I",
        /// "Pz.Jäg. I" and "Pz.Jag. I" are three separate entries.
        /// </summary>
        private Dictionary<string, string> TankMappings = new Dictionary<string, string>();
        /// <summary>
        /// List from the last Load VRD click; tblVRD is rebuilt from it.
        /// </summary>
        private List<VehicleReferenceInfo> referenceVehicleData;


        public frmManageReferenceData_Vehicles()
        {
            InitializeComponent();

            // Column positions matter more than names. btnMatch_Click, btnSave_Click and the
            // selection handler address cells by index, and each VehicleReferenceInfo.ToArray
            // result is added by position.
            tblVRD.Columns.Add("Vehicle ID", typeof(string));
            tblVRD.Columns.Add("Tier", typeof(int));
            tblVRD.Columns.Add("Class", typeof(string));
            tblVRD.Columns.Add("Nation", typeof(string));
            tblVRD.Columns.Add("Common Name", typeof(string));
            tblVRD.Columns.Add("WN8 Expected Frags", typeof(double));
            tblVRD.Columns.Add("WN8 Expected Dmg", typeof(double));
            tblVRD.Columns.Add("WN8 Expected Spot", typeof(double));
            tblVRD.Columns.Add("WN8 Expected Def", typeof(double));
            tblVRD.Columns.Add("WN8 Expected Win", typeof(double));

            // Index 10, which btnMatch_Click fills with a text saying how the vehicle was matched.
            tblVRD.Columns.Add("Mapping", typeof(string));

            // All expected-value columns are strings, so a split file line can be added as it is.
            // A line with more than seven fields makes Rows.Add throw; a line with fewer leaves
            // the remaining columns DBNull.
            tblNewWN8.Columns.Add("WN8 Vehicle ID", typeof(string));
            tblNewWN8.Columns.Add("eFRAG", typeof(string));
            tblNewWN8.Columns.Add("eDAMAGE", typeof(string));
            tblNewWN8.Columns.Add("eSPOT", typeof(string));
            tblNewWN8.Columns.Add("eDEF", typeof(string));
            tblNewWN8.Columns.Add("eWIN", typeof(string));
            // Index 6, set to "matched" by LocateRowInExpectedValuesDGV; a seventh field in a file
            // line also lands here.
            tblNewWN8.Columns.Add("Mapping", typeof(string));

            tblNewVRD.Columns.Add("Vehicle ID", typeof(string));
            tblNewVRD.Columns.Add("Tier", typeof(int));
            tblNewVRD.Columns.Add("Class", typeof(string));
            tblNewVRD.Columns.Add("Nation", typeof(string));
            tblNewVRD.Columns.Add("Common Name", typeof(string));
            tblNewVRD.Columns.Add("WN8 Expected Frags", typeof(double));
            tblNewVRD.Columns.Add("WN8 Expected Dmg", typeof(double));
            tblNewVRD.Columns.Add("WN8 Expected Spot", typeof(double));
            tblNewVRD.Columns.Add("WN8 Expected Def", typeof(double));
            tblNewVRD.Columns.Add("WN8 Expected Win", typeof(double));

            tblNewVRD.Columns.Add("WotLabs ID", typeof(string));

            // Two columns, so a mapping line with three or more comma fields makes the load throw.
            tblIDMapping.Columns.Add("Wotlabs ID", typeof(string));
            tblIDMapping.Columns.Add("Wotlabs Name", typeof(string));


            // Dictionary.Add throws on a repeated key, so an entry whose key is already listed
            // stops the form from being constructed. Check the list before adding a key.
            TankMappings.Add("AMX 105 AM", "AMX 105 AM mle. 47");
            TankMappings.Add("AMX 13 57", "AMX 13 75");
            TankMappings.Add("AMX 13 AM", "AMX 13 F3 AM");
            TankMappings.Add("AMX 13 F3", "AMX 13 F3 AM");
            TankMappings.Add("AMX AC 46", "AMX AC mle. 46");
            TankMappings.Add("AMX AC 48", "AMX AC mle. 48");
            TankMappings.Add("AMX CDC", "AMX Chasseur de chars");
            TankMappings.Add("AMX M4 45", "AMX M4 mle. 45");
            TankMappings.Add("Aufkl.Panther", "Aufklarungspanzer Panther");
            TankMappings.Add("BatChat 155 58", "Bat.-Chatillon 155 58");
            TankMappings.Add("B-C 155 55", "Bat.-Chatillon 155 55");
            TankMappings.Add("B-C 155 58", "Bat.-Chatillon 155 58");
            TankMappings.Add("B-C 25 t", "Bat.-Chatillon 25 t");
            TankMappings.Add("Bison", "Sturmpanzer I Bison");
            TankMappings.Add("Centurion 7/1", "Centurion Mk. 7/1");
            TankMappings.Add("Centurion I", "Centurion Mk. I");
            TankMappings.Add("Chaffee", "M24 Chaffee");
            TankMappings.Add("Chi-Ha", "Type 2597 Chi-Ha");
            TankMappings.Add("Chi-He", "Type 1 Chi-He");
            TankMappings.Add("Chi-Nu", "Type 3 Chi-Nu");
            TankMappings.Add("Chi-Nu Kai", "Type 3 Chi-Nu Kai");
            TankMappings.Add("Chi-Ri", "Type 5 Chi-Ri");
            TankMappings.Add("Chi-To", "Type 4 Chi-To");
            TankMappings.Add("Churchill GC", "Churchill Gun Carrier");
            TankMappings.Add("ConquerorGC", "Conqueror Gun Carriage");
            TankMappings.Add("Conway", "FV4004 Conway");
            TankMappings.Add("Cruiser I", "Cruiser Mk. I");
            TankMappings.Add("Cruiser II", "Cruiser Mk. II");
            TankMappings.Add("Cruiser III", "Cruiser Mk. III");
            TankMappings.Add("Cruiser IV", "Cruiser Mk. IV");
            TankMappings.Add("Crusader SP", "Crusader 5.5-in. SP");
            TankMappings.Add("D.W. 2", "Durchbruchswagen 2");
            TankMappings.Add("E 50 M", "E 50 Ausf. M");
            TankMappings.Add("FCM36Pak40", "FCM 36 Pak 40");
            TankMappings.Add("Firefly", "Sherman Firefly");
            TankMappings.Add("Foch", "AMX 50 Foch");
            TankMappings.Add("Foch 155", "AMX 50 Foch (155)");
            TankMappings.Add("FT", "Renault FT");
            TankMappings.Add("FT AC", "Renault FT AC");
            TankMappings.Add("FT BS", "Renault FT 75 BS");
            TankMappings.Add("Fury", "M4A3E8 Fury");
            TankMappings.Add("FV215b 183", "FV215b (183)");
            TankMappings.Add("FV4005", "FV4005 Stage II");
            TankMappings.Add("G.Pz. Mk. VI", "G.Pz. Mk. VI (e)");
            TankMappings.Add("G.W. Tiger P", "G.W. Tiger (P)");
            TankMappings.Add("Gr.Tr.", "Grosstraktor - Krupp");
            TankMappings.Add("H35", "Hotchkiss H35");
            TankMappings.Add("Ha-Go", "Type 95 Ha-Go");
            TankMappings.Add("Hellcat", "M18 Hellcat");
            TankMappings.Add("Indien-Pz.", "Indien-Panzer");
            TankMappings.Add("Jackson", "M36 Jackson");
            TankMappings.Add("Jg.Pz. E 100", "Jagdpanzer E 100");
            TankMappings.Add("Jg.Pz. IV", "Jagdpanzer IV");
            TankMappings.Add("JgTig.8", "8.8 cm Pak 43 Jagdtiger");
            TankMappings.Add("JPanther", "Jagdpanther");
            TankMappings.Add("JPanther II", "Jagdpanther II");
            TankMappings.Add("Ke-Ho", "Type 5 Ke-Ho");
            TankMappings.Add("Ke-Ni", "Type 98 Ke-Ni");
            TankMappings.Add("KV-220 T", "KV-220");
            TankMappings.Add("L.Tr.", "Leichttraktor");
            TankMappings.Add("leFH18B2", "105 leFH18B2");
            TankMappings.Add("Leopard", "VK 16.02 Leopard");
            TankMappings.Add("Leopard PT A", "Leopard Prototyp A");
            TankMappings.Add("Light VIC", "Light Mk. VIC");
            TankMappings.Add("Locust", "M22 Locust");
            TankMappings.Add("Lorr. 155 50", "Lorraine 155 mle. 50");
            TankMappings.Add("Lorr. 155 51", "Lorraine 155 mle. 51");
            TankMappings.Add("Lorr. 39L AM", "Lorraine 39L AM");
            TankMappings.Add("Lorr. 40 t", "Lorraine 40 t");
            TankMappings.Add("Loyd GC", "Loyd Gun Carriage");
            TankMappings.Add("Luchs", "Pz.Kpfw. II Luchs");
            TankMappings.Add("M2", "Vickers Medium Mk. II");
            TankMappings.Add("M2 Light", "M2 Light Tank");
            TankMappings.Add("M2 Medium", "M2 Medium Tank");
            TankMappings.Add("M4", "M4 Sherman");
            TankMappings.Add("M41 Bulldog", "M41 Walker Bulldog");
            TankMappings.Add("M48 Patton", "M48A1 Patton");
            TankMappings.Add("M4A2E4", "M4A2E4 Sherman");
            TankMappings.Add("M4A3E2", "M4A3E2 Sherman Jumbo");
            TankMappings.Add("M4A3E8", "M4A3E8 Sherman");
            // Empty target: btnMatch_Click colours such a vehicle pink and reports that the
            // mapping exists but is empty, without looking any further.
            TankMappings.Add("Mammoth", "");
            TankMappings.Add("Matilda BP", "Matilda Black Prince");
            TankMappings.Add("Medium I", "Vickers Medium Mk. I");
            TankMappings.Add("Medium II", "Vickers Medium Mk. II");
            TankMappings.Add("Medium III", "Vickers Medium Mk. III");
            TankMappings.Add("NC-31", "Renault NC-31");
            TankMappings.Add("Obj. 140", "Object 140");
            TankMappings.Add("Obj. 260", "Object 260 mod. 1945");
            TankMappings.Add("Obj. 261", "Object 261");
            TankMappings.Add("Obj. 263", "Object 263");
            TankMappings.Add("Obj. 268", "Object 268");
            TankMappings.Add("Obj. 416", "Object 416");
            TankMappings.Add("Obj. 430", "Object 430");
            TankMappings.Add("Obj. 430 II", "Object 430 Version II");
            TankMappings.Add("Obj. 704", "R53 Object 704");
            TankMappings.Add("Obj. 907", "Object 907");
            TankMappings.Add("Panther 88", "Panther mit 8.8 cm L/71");
            TankMappings.Add("PC? M4", "M4 Sherman");
            TankMappings.Add("Pershing", "M26 Pershing");
            TankMappings.Add("Pz. 35 (t)", "Pz.Kpfw. 35 (t)");
            TankMappings.Add("Pz. 38 (t)", "Pz.Kpfw. 38 (t)");
            TankMappings.Add("Pz. 38 nA", "Pz.Kpfw. 38 (t) n.A.");
            TankMappings.Add("Pz. 38H", "Pz.Kpfw. 38H 735 (f)");
            TankMappings.Add("Pz. B2", "Pz.Kpfw. B2 740 (f)");
            TankMappings.Add("Pz. I", "Pz.Kpfw. I");
            TankMappings.Add("Pz. I C", "Pz.Kpfw. I Ausf. C");
            TankMappings.Add("Pz. II", "Pz.Kpfw. II");
            TankMappings.Add("Pz. II G", "Pz.Kpfw. II Ausf. G");
            TankMappings.Add("Pz. II J", "Pz.Kpfw. II Ausf. J");
            TankMappings.Add("Pz. III", "Pz.Kpfw. III");
            TankMappings.Add("Pz. III A", "Pz.Kpfw. III Ausf. A");
            TankMappings.Add("Pz. III/IV", "Pz.Kpfw. III/IV");
            TankMappings.Add("Pz. IV", "Pz.Kpfw. IV");
            TankMappings.Add("Pz. IV A", "Pz.Kpfw. IV Ausf. A");
            TankMappings.Add("Pz. IV D", "Pz.Kpfw. IV Ausf. D");
            TankMappings.Add("Pz. IV H", "Pz.Kpfw. IV Ausf. H");
            TankMappings.Add("Pz. IV hydr.", "Pz.Kpfw. IV hydrostat.");
            TankMappings.Add("Pz. IV S.", "Pz.Kpfw. IV Schmalturm");
            TankMappings.Add("Pz. S35", "Pz.Kpfw. S35 739 (f)");
            TankMappings.Add("Pz. V/IV", "Pz.Kpfw. V/IV");
            TankMappings.Add("Pz. V/IV A", "Pz.Kpfw. V/IV");
            TankMappings.Add("Pz.Jg. I", "Panzerjager I");
            TankMappings.Add("Pz.Jäg. I", "Panzerjager I");
            TankMappings.Add("R. Otsu", "Renault Otsu");
            TankMappings.Add("Rhm.-B. WT", "Rhm.-Borsig Waffentrager");
            TankMappings.Add("Ru 251", "Spahpanzer Ru 251");
            TankMappings.Add("SAu 40", "Somua SAu 40");
            TankMappings.Add("St. Emil", "Sturer Emil");
            TankMappings.Add("St.Pz. II", "Sturmpanzer II");
            TankMappings.Add("StuG III B", "StuG III Ausf. B");
            TankMappings.Add("StuG III G", "StuG III Ausf. G");
            TankMappings.Add("T1", "T1 Cunningham");
            TankMappings.Add("T1 Heavy", "T1 Heavy Tank");
            TankMappings.Add("T2 Light", "T2 Light Tank");
            TankMappings.Add("T2 Medium", "T2 Medium Tank");
            TankMappings.Add("T26E4", "T26E4 SuperPershing");
            TankMappings.Add("T28 Prot.", "T28 Prototype");
            TankMappings.Add("T57 Heavy", "T57 Heavy Tank");
            TankMappings.Add("T7 Car", "T7 Combat Car");
            TankMappings.Add("T95E6", "T95");
            TankMappings.Add("Te-Ke", "Type 97 Te-Ke");
            TankMappings.Add("UC 2-pdr", "Universal Carrier 2-pdr");
            TankMappings.Add("UE 57", "Renault UE 57");
            TankMappings.Add("VAE Type B", "Vickers Mk. E Type B");
            TankMappings.Add("VK 20.01 D", "VK 20.01 (D)");
            TankMappings.Add("VK 30.01 D", "VK 30.01 (D)");
            TankMappings.Add("VK 30.01 H", "VK 30.01 (H)");
            TankMappings.Add("VK 30.01 P", "VK 30.01 (P)");
            TankMappings.Add("VK 30.02 D", "VK 30.02 (D)");
            TankMappings.Add("VK 30.02 M", "VK 30.02 (M)");
            TankMappings.Add("VK 36.01 H", "VK 36.01 (H)");
            TankMappings.Add("VK 45.02 A", "VK 45.02 (P) Ausf. A");
            TankMappings.Add("VK 45.02 B", "VK 45.02 (P) Ausf. B");
            TankMappings.Add("VK 72.01 K", "VK 72.01 (K)");
            TankMappings.Add("WN8TestTank", "");
            TankMappings.Add("Wolverine", "M10 Wolverine");
            TankMappings.Add("WT auf E 100", "Waffentrager auf E 100");
            TankMappings.Add("WT auf Pz. IV", "Waffentrager auf Pz. IV");
            TankMappings.Add("WZ-111 1-4", "WZ-111 model 1-4");
            // Every entry from here down has an empty target, in the same form as the lines
            // btnMatch_Click writes for names that have no entry.
            TankMappings.Add("Polar Bear", "");
            TankMappings.Add("AMX 13 57 GF", "");
            TankMappings.Add("AMX 30", "");
            TankMappings.Add("AMX 30 B", "");
            TankMappings.Add("Pz.Jag. I", "");
            TankMappings.Add("Cromwell B", "");
            TankMappings.Add("MTLS-1G14", "");
            TankMappings.Add("Arctic Fox", "");
            TankMappings.Add("T-50-2", "");
            TankMappings.Add("Rudy", "");
            TankMappings.Add("ISU-122S", "");
            TankMappings.Add("T-54 Mod-1", "");
            TankMappings.Add("ISU-130", "");
            TankMappings.Add("WN8TestTank v19", "");


            

        }

        private void btnLoadVRD_Click(object sender, EventArgs e)
        {
            referenceVehicleData = null;
            // Unlike the two text loaders this handler has no try/catch, so a failing read
            // propagates out of it. The previous rows stay loaded, since tblVRD is cleared only
            // after the read returns.
            referenceVehicleData = LorpSerializerHelper.ReadVehicleReferenceData(txtSourceVRDFilePath.Text.Trim());
            // Unbound while the table is refilled, so the grid takes every row when bound again.
            dgvCurrentVRD.DataSource = null;
            tblVRD.Rows.Clear();

            for (int i = 0; i < referenceVehicleData.Count; i++)
            {
                // DataRowCollection.Add takes values by position, so the order ToArray returns
                // must follow the columns set up in the constructor.
                tblVRD.Rows.Add(referenceVehicleData[i].ToArray());
            }

            dgvCurrentVRD.DataSource = tblVRD;
            // Widens the Mapping column, where Match writes its status text. The grid must already
            // be bound here, since its columns come from the table.
            dgvCurrentVRD.Columns[10].Width = 150;
        }

        private void btnLoadWN8ExpectedValues_Click(object sender, EventArgs e)
        {
            try
            {
                using (StreamReader reader = new StreamReader(txtSourceWN8ExpectedValuesFilepath.Text.Trim(), Encoding.UTF8))
                {
                    // The reader is opened before this runs, so a path that cannot be opened
                    // throws first and the previous rows stay loaded. Unbound while refilled,
                    // as in btnLoadVRD_Click.
                    dgvNewWN8ExpectedValues.DataSource = null;
                    tblNewWN8.Rows.Clear();

                    // The whole file is read at once and blank lines are dropped. A header line,
                    // if the file has one, is loaded as an ordinary row.
                    string input = reader.ReadToEnd();
                    string[] lines = input.Split(splitOnNewLine, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string item in lines)
                    {
                        // The string array goes straight into Rows.Add's object array, so field i
                        // fills column i.
                        string[] items = item.Split(splitOnComma);
                        tblNewWN8.Rows.Add(items);
                    }

                }

                // Reached only when every line was added. If Rows.Add throws part-way, the grid
                // stays unbound and the table keeps the rows added before the bad line.
                dgvNewWN8ExpectedValues.DataSource = tblNewWN8;
            }
            catch (Exception ex)
            {
                // Shows the stack trace as the message text and the exception message as the
                // caption.
                MessageBox.Show(this, ex.StackTrace, ex.Message);
            }
        }


        private void btnLoadMappingFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (StreamReader reader = new StreamReader(txtMappingFile.Text.Trim(), Encoding.UTF8))
                {
                    // As in the expected-values loader, clearing happens only after the file has
                    // opened.
                    dgvIDMapping.DataSource = null;
                    tblIDMapping.Rows.Clear();

                    string input = reader.ReadToEnd();
                    string[] lines = input.Split(splitOnNewLine, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string item in lines)
                    {
                        string[] items = item.Split(splitOnComma);

                        // Column 0 takes the ID and column 1 the name. A one-field line leaves the
                        // name DBNull, which later reads as an empty string.
                        tblIDMapping.Rows.Add(items);
                    }

                }
                dgvIDMapping.DataSource = tblIDMapping;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.StackTrace, ex.Message);
            }
        }

        /// <summary>
        /// Linear scan of the mapping grid in display order, where the first row whose name exactly
        /// equals wotlabsTankName wins. The winning name cell is coloured col, and btnMatch_Click
        /// later uses that colour to tell used mapping rows from unused ones. Returns the row's ID
        /// text, or an empty string when no row matches, so a row with an empty ID cannot be told
        /// apart from no match.
        /// </summary>
        private string LocateWotLabsIDInIDMappingDGV(string wotlabsTankName, System.Drawing.Color col)
        {
            string mappingName;

            for (int i = 0; i < dgvIDMapping.Rows.Count; i++)
            {
                // Skips the grid's new-row placeholder, whose cells are null; the designer does
                // not turn AllowUserToAddRows off for this grid.
                if (dgvIDMapping.Rows[i].Cells[0].Value != null)
                {
                    mappingName = dgvIDMapping.Rows[i].Cells[1].Value.ToString();
                    if (mappingName.Equals(wotlabsTankName))
                    {
                        dgvIDMapping.Rows[i].Cells[1].Style.BackColor = col;
                        return dgvIDMapping.Rows[i].Cells[0].Value.ToString();
                    }
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Finds the expected-values row whose first cell equals the ID, colours it and marks it
        /// "matched". Returns its index in tblNewWN8, whatever the grid's sort, or -1 when none does.
        /// </summary>
        private int LocateRowInExpectedValuesDGV(string wotLabsID, System.Drawing.Color col)
        {
            // Same scan shape as the mapping lookup: display order, first exact match wins, and
            // the placeholder row is skipped by the null check.
            string rowID = "";
            for (int i = 0; i < dgvNewWN8ExpectedValues.Rows.Count; i++)
            {
                if (dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value != null)
                {
                    rowID = dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value.ToString();
                    if (rowID.Equals(wotLabsID))
                    {
                        dgvNewWN8ExpectedValues.Rows[i].Cells[0].Style.BackColor = col;
                        dgvNewWN8ExpectedValues.Rows[i].Cells[6].Value = "matched";
                        // The cast holds because the grid is bound to tblNewWN8, whose rows appear
                        // in the grid as DataRowView items.
                        return tblNewWN8.Rows.IndexOf(((DataRowView)dgvNewWN8ExpectedValues.Rows[i].DataBoundItem).Row);
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds tblNewVRD from the loaded list. It tries the exact name first and then the alias
        /// from TankMappings, colouring each grid by outcome. Last, it lists mapping rows no
        /// vehicle used. tblNewVRD is cleared first, so a second run replaces the result.
        /// </summary>
        private void btnMatch_Click(object sender, EventArgs e)
        {
            string tankName;
            StringBuilder sb = new StringBuilder();
            string mappedName = "";
            string wotLabsID;
            tblNewVRD.Rows.Clear();
            // Rows are read from the grid, not from referenceVehicleData, so the vehicle data must
            // already be loaded, and any edits or sort order in dgvCurrentVRD carry into the
            // result.
            for (int i = 0; i < dgvCurrentVRD.Rows.Count; i++)
            {
                wotLabsID = string.Empty;

                // Only the placeholder row has a null common name; every other row, matched or
                // not, ends up in tblNewVRD.
                if (dgvCurrentVRD.Rows[i].Cells[4].Value != null)
                {
                    tankName = dgvCurrentVRD.Rows[i].Cells[4].Value.ToString();



                    VehicleReferenceInfo ri = new VehicleReferenceInfo();
                    ri.CommonName = tankName;

                    ri.ID = dgvCurrentVRD.Rows[i].Cells[0].Value.ToString();
                    // Unboxing cast: the Tier column is typeof(int), so a DBNull tier throws here,
                    // and this handler has no catch.
                    ri.Tier = (int)dgvCurrentVRD.Rows[i].Cells[1].Value;
                    ri.VehicleClass = dgvCurrentVRD.Rows[i].Cells[2].Value.ToString();
                    ri.Nation= dgvCurrentVRD.Rows[i].Cells[3].Value.ToString();

                    ri.CommonName = dgvCurrentVRD.Rows[i].Cells[4].Value.ToString();

                    // First attempt: the common name itself is looked up among the mapping names,
                    // and a hit is marked LimeGreen.
                    wotLabsID = LocateWotLabsIDInIDMappingDGV(tankName, System.Drawing.Color.LimeGreen);

                    
                    // Outcome colours on the common-name cell: LightSteelBlue for a direct match,
                    // Yellow before the alias lookup, HotPink for an empty alias and Red for a
                    // name with no alias entry. An alias whose name is not in the mapping grid
                    // keeps the Yellow and turns the Mapping cell Orange.
                    if (wotLabsID.Equals(string.Empty))
                    {
                        dgvCurrentVRD.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.Yellow;
                        dgvCurrentVRD.Rows[i].Cells[10].Value = "Not found in WN8 ID Mapping.";

                        // Example: a vehicle named "Chaffee" misses directly and finds the alias
                        // "M24 Chaffee"; that name is then looked up in the mapping grid, and a
                        // hit is marked GreenYellow.
                        if (TankMappings.ContainsKey(tankName))
                        {
                            mappedName = TankMappings[tankName];
                            if (mappedName.Equals(string.Empty))
                            {
                                dgvCurrentVRD.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.HotPink;
                                dgvCurrentVRD.Rows[i].Cells[10].Value = "Mapping exists but is empty";
                            }
                            else
                            {
                                wotLabsID = LocateWotLabsIDInIDMappingDGV(mappedName, System.Drawing.Color.GreenYellow);

                                if (wotLabsID.Equals(string.Empty))
                                {
                                    dgvCurrentVRD.Rows[i].Cells[10].Style.BackColor = System.Drawing.Color.Orange;
                                    dgvCurrentVRD.Rows[i].Cells[10].Value = string.Format("ID missing for {0}", mappedName);
                                }
                                else
                                {
                                    dgvCurrentVRD.Rows[i].Cells[10].Value = string.Format("Matched {0} / {1}", wotLabsID, mappedName);
                                    // When the ID is in the mapping but not in the expected
                                    // values, ri keeps the values a new VehicleReferenceInfo
                                    // starts with, and unlike the direct branch no WotLabsID is
                                    // set.
                                    int rowIndex = LocateRowInExpectedValuesDGV(wotLabsID, System.Drawing.Color.LightBlue);
                                    if (rowIndex != -1)
                                    {
                                        double dbl;
                                        // double.TryParse reads a point as the decimal mark and
                                        // leaves 0 when a field does not parse. A bad or missing field
                                        // (DBNull reads as "") becomes 0 rather than an error.
                                        // Fields 1 to 5 are eFRAG, eDAMAGE, eSPOT, eDEF, eWIN in
                                        // file order.
                                        double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[1].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                                        ri.WN8ExpectedFrag = dbl;
                                        double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[2].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                                        ri.WN8ExpectedDamage = dbl;
                                        double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[3].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                                        ri.WN8ExpectedSpots = dbl;
                                        double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[4].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                                        ri.WN8ExpectedDefensePoints = dbl;
                                        double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[5].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                                        ri.WN8ExpectedWinRate = dbl;

                                        // The row's first cell equals wotLabsID, because that is
                                        // how LocateRowInExpectedValuesDGV chose the row.
                                        ri.WotLabsID = tblNewWN8.Rows[rowIndex].ItemArray[0].ToString();
                                    }
                                }

                            }
                        }
                        else
                        {
                            dgvCurrentVRD.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.Red;
                            dgvCurrentVRD.Rows[i].Cells[10].Value = "Mapping missing";
                            // Writes a line in the same form as the constructor's entries, for
                            // example TankMappings.Add("Name", "");, so the gap can be closed by
                            // adding that line to the list with a target.
                            sb.AppendFormat("TankMappings.Add(\"{0}\", \"\");{1}", tankName, Environment.NewLine);
                        }
                    }
                    else
                    {
                        dgvCurrentVRD.Rows[i].Cells[10].Value = string.Format("Matched {0}", wotLabsID);

                        dgvCurrentVRD.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        int rowIndex = LocateRowInExpectedValuesDGV(wotLabsID, System.Drawing.Color.LightSteelBlue);
                        if (rowIndex != -1)
                        {
                            double dbl;
                            // Same field order and parsing as in the alias branch.
                            double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[1].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                            ri.WN8ExpectedFrag = dbl;
                            double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[2].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                            ri.WN8ExpectedDamage = dbl;
                            double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[3].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                            ri.WN8ExpectedSpots = dbl;
                            double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[4].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                            ri.WN8ExpectedDefensePoints = dbl;
                            double.TryParse(tblNewWN8.Rows[rowIndex].ItemArray[5].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl);
                            ri.WN8ExpectedWinRate = dbl;

                            ri.WotLabsID = tblNewWN8.Rows[rowIndex].ItemArray[0].ToString();
                        }
                        // Set after the if, so the ID is stored even when the expected-values row
                        // is missing; when the row is found, this writes the same text again.
                        ri.WotLabsID = wotLabsID;
                    }

                    // Added whatever the outcome, so unmatched vehicles reach the result with only
                    // their basic fields set.
                    tblNewVRD.Rows.Add(ri.ToArray());
                }
            }
            dgvFinal.DataSource = tblNewVRD;

            // Lists the mapping rows that no lookup coloured, whose name cell still has an empty
            // BackColor. Nothing here resets those colours, so a row used in an earlier run stays
            // out of this list.
            for (int i = 0; i < dgvIDMapping.Rows.Count; i++)
            {
                if (dgvIDMapping.Rows[i].Cells[1].Style.BackColor.IsEmpty && dgvIDMapping.Rows[i].Cells[1].Value != null)
                {
                    // Each line starts with "//" and so reads as a C# comment beside the generated
                    // TankMappings lines, for example "// ID Mappings not used, try renaming: 42 -
                    // Some Name".
                    sb.AppendFormat("// ID Mappings not used, try renaming: {0} - {1}{2}", dgvIDMapping.Rows[i].Cells[0].Value.ToString(), dgvIDMapping.Rows[i].Cells[1].Value.ToString(), Environment.NewLine);
                }
            }

            txtInfo.Text = sb.ToString();
            // The only place Save is enabled; the designer starts the button disabled, so Save
            // cannot run before a result exists.
            btnSave.Enabled = true;

            // Built from the 24-hour clock with no zero padding: at 9:05:07 it gives "Candidate
            // VRD - 9.5.7.csv".
            txtSaveAsFileName.Text = string.Format("Candidate VRD - {0}.{1}.{2}.csv", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }

        private void frmManageReferenceData_Vehicles_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor and before the user can click, so the VRD path box
            // starts with the saved setting.
            txtSourceVRDFilePath.Text = Program.UserSettings.VRDfileLocation;
        }


        private void btnSave_Click(object sender, EventArgs e)
        {

            // Rebuilds VehicleReferenceInfo objects from dgvFinal's cells rather than from
            // tblNewVRD, so edits typed into the result grid are saved, in the grid's display
            // order.
            List<VehicleReferenceInfo> everyTankIknow = new List<VehicleReferenceInfo>();

            VehicleReferenceInfo ri;

            // dgvFinal has AllowUserToAddRows off, so there is no placeholder row and every row is
            // read without a null check.
            for (int i = 0; i < dgvFinal.Rows.Count; i++)
            {
                ri = new VehicleReferenceInfo();
                ri.ID = dgvFinal.Rows[i].Cells[0].Value.ToString();
                ri.Tier = (int)dgvFinal.Rows[i].Cells[1].Value;


                ri.VehicleClass = dgvFinal.Rows[i].Cells[2].Value.ToString();
                ri.Nation = dgvFinal.Rows[i].Cells[3].Value.ToString();
                ri.CommonName = dgvFinal.Rows[i].Cells[4].Value.ToString();
                // Unboxing casts to double, so cells 5 to 9 must each hold a double. A DBNull cell
                // throws, nothing catches it, and nothing is saved.
                ri.WN8ExpectedFrag = (double)dgvFinal.Rows[i].Cells[5].Value;
                ri.WN8ExpectedDamage = (double)dgvFinal.Rows[i].Cells[6].Value;
                ri.WN8ExpectedSpots = (double)dgvFinal.Rows[i].Cells[7].Value;
                ri.WN8ExpectedDefensePoints = (double)dgvFinal.Rows[i].Cells[8].Value;
                ri.WN8ExpectedWinRate = (double)dgvFinal.Rows[i].Cells[9].Value;
                // A DBNull ID cell reads as an empty string here.
                ri.WotLabsID = dgvFinal.Rows[i].Cells[10].Value.ToString();

                everyTankIknow.Add(ri);
            }

            // The count is reported before saving and the "Saved" line after it, so a failing save
            // leaves only the count in txtInfo.
            txtInfo.Text += string.Format("{0}Collection count: {1}", Environment.NewLine, everyTankIknow.Count);
            LorpSerializerHelper.SaveVehicleReferenceData(everyTankIknow, txtSaveAsFileName.Text.Trim());

            txtInfo.Text += string.Format("{0}Saved: {1}", Environment.NewLine, txtSaveAsFileName.Text);



        }

        private void dgvFinal_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvFinal_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Highlights source rows related to the selected result cell. Only a single selected cell
        /// sets tankName; with several cells or none it stays empty and is compared against empty
        /// strings.
        /// </summary>
        private void dgvFinal_SelectionChanged(object sender, EventArgs e)
        {
            string tankName = "";
            string tankCommonName = "";

            if (dgvFinal.SelectedCells.Count == 1)
            {
                tankName = dgvFinal.SelectedCells[0].Value.ToString();
            }
            for (int i = 0; i < dgvCurrentVRD.Rows.Count; i++)
            {
                // Cell 0 of every row is reset before matching, so only the current selection
                // stays highlighted. btnMatch_Click colours cells 4 and 10 in this grid, which
                // this reset leaves alone.
                dgvCurrentVRD.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.White;
                if (dgvCurrentVRD.Rows[i].Cells[4].Value != null)
                {
                    tankCommonName = dgvCurrentVRD.Rows[i].Cells[4].Value.ToString();
                    // Several rows can match; each one is coloured and the grid scrolls to the
                    // last.
                    if (tankCommonName.Equals(tankName))
                    {
                        dgvCurrentVRD.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.BlueViolet;
                        dgvCurrentVRD.FirstDisplayedCell = dgvCurrentVRD.Rows[i].Cells[4];
                    }
                }
            }

            bool found = false;
            for (int i = 0; i < dgvNewWN8ExpectedValues.Rows.Count; i++)
            {
                // Resetting cell 0 here also wipes the LightSteelBlue and LightBlue match colours
                // that btnMatch_Click put on these cells.
                dgvNewWN8ExpectedValues.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.White;
                if (dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value != null)
                {
                    tankCommonName = dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value.ToString();
                    // Compares the selected text with the first cell of each expected-values row,
                    // which holds the ID from the file, so selecting a result's ID cell finds its
                    // row.
                    if (tankCommonName.Equals(tankName))
                    {
                        found = true;

                        dgvNewWN8ExpectedValues.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.BlueViolet;
                        dgvNewWN8ExpectedValues.FirstDisplayedScrollingRowIndex = i;
                    }
                }
            }

            string mapped = "";
            // Fallback only when nothing matched: the selected text is looked up as a TankMappings
            // key, its target is compared with the same first cells, and hits are marked Purple.
            if (!found)
            {
                if (TankMappings.ContainsKey(tankName))
                {
                    mapped = TankMappings[tankName];
                    for (int i = 0; i < dgvNewWN8ExpectedValues.Rows.Count; i++)
                    {
                        dgvNewWN8ExpectedValues.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.White;
                        if (dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value != null)
                        {
                            tankCommonName = dgvNewWN8ExpectedValues.Rows[i].Cells[0].Value.ToString();
                            if (tankCommonName.Equals(mapped))
                            {
                                dgvNewWN8ExpectedValues.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.Purple;
                                dgvNewWN8ExpectedValues.FirstDisplayedScrollingRowIndex = i;
                            }
                        }
                    }
                }
            }
        }
    }
}
