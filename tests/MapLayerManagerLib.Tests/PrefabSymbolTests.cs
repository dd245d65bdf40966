/*
 * Tests the prefab symbol library: writing a symbol collection to an XML file and reading it back,
 * importing it into the dtlx_symbolinfo table through frmPrefabSymbolManager, replacing and
 * deleting stored rows, and picking a stored symbol from the line editor's selector. MakeSymbols
 * builds a two-symbol fixture, a dashed line of the given width and a marker. CountRows counts
 * library-0 rows by name to show that imports neither duplicate nor lose a symbol. Tests that
 * drive forms hand callbacks to SymbolEditorTests.Drive before calling the static entry point that
 * shows the form.
 */
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SystemConfig;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    public class PrefabSymbolTests
    {
        private static XMLAOSymbolInfoCollection MakeSymbols(int LineWidth)
        {
            XMLAOSymbolInfoCollection pColl = new XMLAOSymbolInfoCollection();
            // Codes 101 and 102 and the width parameter are fixed, so each test changes only the
            // value it checks.
            pColl.Add(new XMLAOSymbolInfo("线符号", "测试巷道线", "SimpleLineSymbol", 101, (ISymbol)LayerSymbolBuilder.CreateSimpleLineSymbol(255, LineWidth, esriSimpleLineStyle.esriSLSDash)));
            pColl.Add(new XMLAOSymbolInfo("标记符号", "测试钻孔", "SimpleMarkerSymbol", 102, (ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol()));
            return pColl;
        }

        private static int CountRows(string SymbolName)
        {
            using (SqlConnection xConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                // LibType=0 is the same library that LoadXMLAOSymbolInfoCollectFromDB(0, ...)
                // reads below; COUNT(*) comes back as int, so the cast below holds.
                SqlCommand xComm = new SqlCommand("SELECT COUNT(*) FROM dtlx_symbolinfo WHERE LibType=0 AND SymbolName=@n", xConn);
                xComm.Parameters.AddWithValue("@n", SymbolName);
                xConn.Open();
                return (int)xComm.ExecuteScalar();
            }
        }

        /// <summary>Loads the XML file into the manager's XML list, as its toolbar button does after the file dialog.</summary>
        private static void LoadXml(frmPrefabSymbolManager f, string XMLFile)
        {
            // The private field is set by reflection, then read back through Dialogs.Field so the
            // list is filled from that same collection instance.
            typeof(frmPrefabSymbolManager).GetField("m_XMLSymbolInfoCollect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(f, XMLSymbolUtil.GetXMLAOSymbolInfoCollectFromXML(XMLFile));
            Dialogs.Call(f, "LoadSymbolInfoCollectToListView", Dialogs.Field<object>(f, "m_XMLSymbolInfoCollect"), Dialogs.Field<ListView>(f, "lvwXMLSymbolInfo"),
                Dialogs.Field<ImageList>(f, "imgListLargeXML"), Dialogs.Field<ImageList>(f, "imgListSmallXML"), false);
        }

        [Fact]
        public void ManagerImportsTheXmlFileOnceAndDeletesOne()
        {
            string file = Path.GetTempFileName();
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToXML(MakeSymbols(2), file));
            // The same file is imported twice; the second pass must still leave exactly one row
            // per symbol, both on screen and in the table.
            for (int pass = 0; pass < 2; pass++)
            {
                SymbolEditorTests.Drive<frmPrefabSymbolManager>(f =>
                {
                    LoadXml(f, file);
                    Dialogs.Field<ToolStripMenuItem>(f, "ctmUpdateAllToDB").PerformClick();
                    int shown = 0;
                    foreach (ListViewItem item in Dialogs.Field<ListView>(f, "lvwDBSymbolInfo").Items)
                        if (item.Text == "测试巷道线") shown++;
                    Assert.Equal(1, shown);
                    Dialogs.Field<ToolStripButton>(f, "tsbSaveToDB").PerformClick();
                    f.Close();
                });
                // The manager returns true here, after tsbSaveToDB was used before closing.
                Assert.True(frmPrefabSymbolManager.DoPrefabSymbolManage("admin"));
                Assert.Equal(1, CountRows("测试巷道线"));
                Assert.Equal(1, CountRows("测试钻孔"));
            }

            // The same symbol under another code, updated from the XML list, replaces the stored row.
            string recoded = Path.GetTempFileName();
            XMLAOSymbolInfoCollection pRecoded = MakeSymbols(2);
            // Only the code changes; the name and the width 2 line stay the same.
            pRecoded[0].XMLSymbolCode = 201;
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToXML(pRecoded, recoded));
            SymbolEditorTests.Drive<frmPrefabSymbolManager>(f =>
            {
                LoadXml(f, recoded);
                foreach (ListViewItem item in Dialogs.Field<ListView>(f, "lvwXMLSymbolInfo").Items)
                    item.Selected = item.Text == "测试巷道线";
                Dialogs.Field<ToolStripMenuItem>(f, "ctmUpdateOneToDB").PerformClick();
                Dialogs.Field<ToolStripButton>(f, "tsbSaveToDB").PerformClick();
                f.Close();
            });
            frmPrefabSymbolManager.DoPrefabSymbolManage("admin");
            // Still one row: the recoded symbol replaced the stored one instead of adding a
            // second.
            Assert.Equal(1, CountRows("测试巷道线"));

            SymbolEditorTests.Drive<frmPrefabSymbolManager>(f =>
            {
                ListView lvw = Dialogs.Field<ListView>(f, "lvwDBSymbolInfo");
                foreach (ListViewItem item in lvw.Items)
                    item.Selected = item.Text == "测试钻孔";
                Dialogs.Field<ToolStripMenuItem>(f, "ctmDeleteOneSymbolFromDB").PerformClick();
                Dialogs.Field<ToolStripButton>(f, "tsbSaveToDB").PerformClick();
                f.Close();
            });
            frmPrefabSymbolManager.DoPrefabSymbolManage("admin");
            Assert.Equal(0, CountRows("测试钻孔"));
            // Deleting the marker leaves the line row untouched.
            Assert.Equal(1, CountRows("测试巷道线"));

            // The line editor's picker offers the imported line symbol; picking it gives the editor's result.
            SymbolEditorTests.Drive<frmLineSymbolEditor>(f =>
            {
                // The selector's callback is set up inside the editor's, before btnDefaultSymbol
                // is clicked, which is the click expected to open it.
                SymbolEditorTests.Drive<frmPrefabSymbolSelector>(s =>
                {
                    ListView lvw = Dialogs.Field<ListView>(s, "lvwSymbolInfo");
                    foreach (ListViewItem item in lvw.Items)
                        item.Selected = item.Text == "测试巷道线";
                    Dialogs.Call(s, "lvwSymbolInfo_Click", lvw, System.EventArgs.Empty);
                    Dialogs.Click(s, "btnOK");
                });
                Dialogs.Click(f, "btnDefaultSymbol");
                Dialogs.Click(f, "btnOK");
            });
            ISimpleLineSymbol pPicked = (ISimpleLineSymbol)frmLineSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleLineSymbol());
            Assert.Equal(esriSimpleLineStyle.esriSLSDash, pPicked.Style);
            // The picked symbol carries the fixture's dash style and width 2, showing it came from
            // the stored line symbol, not the default passed in.
            Assert.Equal(2, pPicked.Width);
            File.Delete(file);
            File.Delete(recoded);
        }

        [Fact]
        public void XmlFileRoundTripsTheSymbols()
        {
            string file = Path.GetTempFileName();
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToXML(MakeSymbols(4), file));
            XMLAOSymbolInfoCollection pRead = XMLSymbolUtil.GetXMLAOSymbolInfoCollectFromXML(file);
            Assert.Equal(2, pRead.Count);
            Assert.Equal("测试巷道线", pRead[0].XMLSymbolName);
            Assert.Equal(101, pRead[0].XMLSymbolCode);
            // The width 4 written by MakeSymbols survives the round trip through the file.
            Assert.Equal(4, ((ILineSymbol)pRead[0].XMLSymbolObject).Width);
            Assert.Equal("标记符号", pRead[1].XMLSymbolCategory);
            // a file with a broken code reads as no symbols
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Code>", "<Code>x"));
            Assert.Empty(XMLSymbolUtil.GetXMLAOSymbolInfoCollectFromXML(file));
            // The file is free again once read.
            File.Delete(file);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void SavingTheLibraryUpdatesKnownSymbolsAndInsertsNewOnes()
        {
            // Renaming keeps these rows apart from the other tests' symbols.
            XMLAOSymbolInfoCollection pColl = MakeSymbols(1);
            pColl[0].XMLSymbolName = "更新线";
            pColl[1].XMLSymbolName = "更新点";
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToDB(pColl));
            // A new symbol first, then the two known ones: these must be updated, not inserted again.
            XMLAOSymbolInfoCollection pNext = new XMLAOSymbolInfoCollection();
            pNext.Add(new XMLAOSymbolInfo("填充符号", "新面", "SimpleFillSymbol", 103, (ISymbol)LayerSymbolBuilder.CreateSimpleFillSymbol()));
            pNext.Add(pColl[0]);
            pNext.Add(pColl[1]);
            ((ILineSymbol)pColl[0].XMLSymbolObject).Width = 5;
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToDB(pNext));
            Assert.Equal(1, CountRows("更新线"));
            Assert.Equal(1, CountRows("更新点"));
            Assert.Equal(1, CountRows("新面"));
            ISymbol pStored = null;
            // The polyline filter returns only line symbols; if the name is missing, pStored stays
            // null and the width check below throws instead of passing.
            foreach (XMLAOSymbolInfo x in XMLSymbolUtil.LoadXMLAOSymbolInfoCollectFromDB(0, esriGeometryType.esriGeometryPolyline))
                if (x.XMLSymbolName == "更新线") pStored = x.XMLSymbolObject;
            Assert.Equal(5, ((ILineSymbol)pStored).Width);
        }
    }
}
