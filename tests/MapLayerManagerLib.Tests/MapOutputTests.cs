/*
 * These tests drive the map library through its own forms, with ArcGIS map controls in shown
 * WinForms hosts, reaching private controls and fields by reflection through Dialogs.Field. Modal
 * dialogs are scripted ahead of time: Dialogs.WhenShown queues an action that runs once the dialog
 * appears, and it must be set up before the blocking ShowDialog or export call. All tests share
 * the SDE database named by MSRPBaseConfig. Execute writes settings into it, and the grid tests
 * read rows and grid-line features back from it. Results depend on database content such as the
 * layers, borehole ZK2, the roads and the mine border, and on an installed printer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.MapControl;
using ESRI.ArcGIS.PageLayoutControl;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    /// <summary>Navigation map, print, export and the longitude/latitude grid.</summary>
    public class MapOutputTests
    {
        /// <summary>
        /// Opens a new connection for each call. NameValues alternate a parameter name and its
        /// value, so its length must be even: an odd count makes NameValues[i + 1] throw. The
        /// method returns the affected row count from ExecuteNonQuery.
        /// </summary>
        private static int Execute(string Sql, params object[] NameValues)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(Sql, conn);
                // Steps by two, so index i holds a name and i + 1 holds its value.
                for (int i = 0; i < NameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)NameValues[i], NameValues[i + 1]);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A shown host window with a map control holding the login's layers.</summary>
        private static AxMapControl ShowMainMap(Form Host, string Login, out MapLayerManager Manager)
        {
            // The control fills the host, and the host is shown before the manager is built, so
            // the control already has its window and its 600x500 size when layers load into
            // ax.Map.
            AxMapControl ax = new AxMapControl();
            ax.Dock = DockStyle.Fill;
            Host.Size = new Size(600, 500);
            Host.Controls.Add(ax);
            Host.Show();
            // The manager works on the control's own map for the "MSRPEWS" subsystem, so the
            // layers it loads are the ones the control displays.
            Manager = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), Login, ax.Map);
            Manager.LoadUserLayersToMainMap();
            return ax;
        }

        /// <summary>
        /// Two reflection hops: first the navigation control held by the form, then the extent
        /// element held by that control.
        /// </summary>
        private static IElement ExtentRectangle(frmMapNavigation Nav)
        {
            return Dialogs.Field<IElement>(Dialogs.Field<NavigationMapCtrl>(Nav, "navigationMapCtrl1"), "m_pExtentElement");
        }

        /// <summary>Drags with the left button from the pixel at (X, Y) by (DX, DY) pixels; returns the release point.</summary>
        private static IPoint Drag(ITool Tool, AxMapControl Ctrl, double X, double Y, int DX, int DY)
        {
            // Turns map coordinates into control pixels. x = (X - XMin) * Width / extent width. y
            // is measured down from YMax, because screen y grows downward. Example: extent
            // 500000..510000 on a 500 px wide control puts X = 503000 at pixel 150.
            IEnvelope e = Ctrl.ActiveView.Extent;
            int x = (int)Math.Round((X - e.XMin) * Ctrl.Width / e.Width);
            int y = (int)Math.Round((e.YMax - Y) * Ctrl.Height / e.Height);
            // A buttonless move comes first, as a real pointer would arrive, followed by press,
            // move and release with the left button (1).
            Tool.OnMouseMove(0, 0, x, y);
            Tool.OnMouseDown(1, 0, x, y);
            Tool.OnMouseMove(1, 0, x + DX, y + DY);
            Tool.OnMouseUp(1, 0, x + DX, y + DY);
            // Converts the release pixel back through the display transformation, so the returned
            // point includes the whole-pixel rounding. Callers compare against this point rather
            // than against a computed target.
            return Ctrl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x + DX, y + DY);
        }

        [Fact]
        public void NavigationMapOpensWithItsLayersAndHidesOnClose()
        {
            using (Form host = new Form())
            {
                MapLayerManager mgr;
                AxMapControl ax = ShowMainMap(host, "admin", out mgr);
                // Marks layers 1 and 3 for the navigation map. The manager from ShowMainMap was
                // built before this update, so a new one is created for the navigation form.
                Execute("UPDATE UserLayerShowSetting SET ShowNavigate=1 WHERE UserID=@u AND LayerID IN (1, 3)", "@u", "admin");
                mgr = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), "admin", ax.Map);
                // The button starts checked, and `closed` is a distinct bitmap, so Assert.Same can
                // show that closing put exactly this image on the button.
                ToolStripButton btn = new ToolStripButton { Checked = true };
                Image closed = new Bitmap(16, 16);

                frmMapNavigation nav = new frmMapNavigation(mgr, ax, host, btn, closed);
                nav.Show();
                IMap navMap = Dialogs.Field<NavigationMapCtrl>(nav, "navigationMapCtrl1").Map;
                List<string> names = new List<string>();
                // Reduces each layer's dataset name to its short name. The list is sorted because
                // the layer order is not part of what is checked.
                for (int i = 0; i < navMap.LayerCount; i++)
                    names.Add(ZipClassName.GetLayerShortName(((IDataset)((IFeatureLayer)navMap.get_Layer(i)).FeatureClass).Name));
                names.Sort();
                Assert.Equal(new[] { "C140100JTKM00_DXCJ_REGIONPOSITION", "C140100JTKM00_SURFACEROAD" }, names);
                // The rectangle must start on the main map's extent; its left and top edges are
                // compared.
                IEnvelope rect = ExtentRectangle(nav).Geometry.Envelope;
                Assert.Equal(ax.ActiveView.Extent.XMin, rect.XMin);
                Assert.Equal(ax.ActiveView.Extent.YMax, rect.YMax);

                // Closing only hides the form and resets the button, so the form is still disposed
                // explicitly afterwards.
                nav.Close();
                Assert.False(nav.Visible);
                Assert.False(btn.Checked);
                Assert.Same(closed, btn.Image);
                nav.Dispose();
            }
        }

        [Fact]
        public void ExtentFollowsBothWays()
        {
            using (Form host = new Form())
            {
                MapLayerManager mgr;
                AxMapControl ax = ShowMainMap(host, "admin", out mgr);
                using (frmMapNavigation nav = new frmMapNavigation(mgr, ax, host, new ToolStripButton(), null))
                {
                    nav.Show();
                    // The map control inside the navigation control; its current tool receives the
                    // simulated drags.
                    AxMapControl navCtrl = Dialogs.Field<AxMapControl>(Dialogs.Field<NavigationMapCtrl>(nav, "navigationMapCtrl1"), "NavigateMapCtrl");
                    IElement rect = ExtentRectangle(nav);

                    // main map zoomed: the rectangle follows
                    IEnvelope zoom = new EnvelopeClass();
                    // Setting the main map's extent must move the rectangle at once. Its envelope
                    // is read again after the change because the element's geometry changes.
                    zoom.PutCoords(502000, 4202000, 504000, 4204000);
                    ax.ActiveView.Extent = zoom;
                    Assert.Equal(502000, rect.Geometry.Envelope.XMin);
                    Assert.Equal(4204000, rect.Geometry.Envelope.YMax);

                    // rectangle dragged by its body: the main map moves by the same offset
                    double unitsPerPixel = navCtrl.ActiveView.Extent.Width / navCtrl.Width;
                    // Grabs the middle of the 502000..504000 x 4202000..4204000 rectangle and
                    // drags 20 px right. The main map should then shift by 20 pixels' worth of map
                    // units and keep its 2000-unit width, compared to 3 decimals.
                    Drag(navCtrl.CurrentTool, navCtrl, 503000, 4203000, 20, 0);
                    IEnvelope moved = ax.ActiveView.Extent;
                    Assert.Equal(502000 + 20 * unitsPerPixel, moved.XMin, 3);
                    Assert.Equal(2000, moved.Width, 3);
                    Assert.Equal(moved.XMin, rect.Geometry.Envelope.XMin, 3);

                    // rectangle resized at its upper right corner: the main map grows
                    IPoint corner = Drag(navCtrl.CurrentTool, navCtrl, moved.XMax, moved.YMax, 10, -10);
                    // The previous drag started on the upper right corner and moved 10 px right
                    // and 10 px up (negative DY is up on screen). The lower-left corner must stay
                    // put, while the upper-right corner becomes the release point returned by
                    // Drag.
                    IEnvelope resized = ax.ActiveView.Extent;
                    Assert.Equal(moved.XMin, resized.XMin, 3);
                    Assert.Equal(moved.YMin, resized.YMin, 3);
                    Assert.Equal(corner.X, resized.XMax, 3);
                    Assert.Equal(corner.Y, resized.YMax, 3);
                    Assert.True(resized.Width > moved.Width);
                }

                // a main map without the region layer: the rectangle still follows it
                ax.Map.ClearLayers();
                // The layers are cleared before this form is built, so it opens on an empty main
                // map.
                using (frmMapNavigation nav = new frmMapNavigation(mgr, ax, host, new ToolStripButton(), null))
                {
                    nav.Show();
                    IEnvelope zoom = new EnvelopeClass();
                    zoom.PutCoords(501000, 4201000, 503000, 4203000);
                    ax.ActiveView.Extent = zoom;
                    Assert.Equal(501000, ExtentRectangle(nav).Geometry.Envelope.XMin);
                }
            }
        }

        [Fact]
        public void PrintPreviewHoldsTheVisibleFeatureLayersAndPrintReachesThePrinter()
        {
            using (Form host = new Form())
            {
                MapLayerManager mgr;
                AxMapControl ax = ShowMainMap(host, "admin", out mgr);
                // Hides the first layer, then counts the visible feature layers. The count must be
                // positive, or the preview check would prove nothing.
                ILayer hidden = ax.Map.get_Layer(0);
                hidden.Visible = false;
                int expected = 0;
                for (int i = 0; i < ax.Map.LayerCount; i++)
                    if (ax.Map.get_Layer(i) is IFeatureLayer && ax.Map.get_Layer(i).Visible)
                        expected++;
                Assert.True(expected > 0);

                // run.sh sets up a PDF printer (CUPS); without one the page layout can't be set up
                Assert.True(PrinterSettings.InstalledPrinters.Count > 0);
                // The preview is not shown modally, so it is found by scanning the open forms; the
                // `??` keeps the last frmPrintView seen.
                frmPrintView.PrintView(ax.Map);
                frmPrintView preview = null;
                foreach (Form f in Application.OpenForms)
                    preview = f as frmPrintView ?? preview;
                // The page layout control's focus map is the map being previewed.
                IMap printMap = Dialogs.Field<AxPageLayoutControl>(preview, "pageLayoutPrintView").ActiveView.FocusMap;
                Assert.Equal(expected, printMap.LayerCount);
                for (int i = 0; i < printMap.LayerCount; i++)
                    Assert.NotSame(hidden, printMap.get_Layer(i));
                // The preview must keep the main map's extent; its XMin is compared.
                Assert.Equal(ax.ActiveView.Extent.XMin, ((IActiveView)printMap).Extent.XMin);
                preview.Close();

                // printed on landscape paper, as chosen in the print settings: the PDF printer writes one landscape page
                string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                // Takes a snapshot of the PDFs already present, so only a new file counts as the
                // printout.
                Directory.CreateDirectory(dir);
                List<string> before = new List<string>(Directory.GetFiles(dir, "*.pdf"));
                // m_pPrintDoc is a static field: Dialogs.Field is given the type, so the field is
                // read with no instance. Landscape is restored right after printing so later
                // prints are not affected.
                Dialogs.Field<PrintDocument>(typeof(frmPrintView), "m_pPrintDoc").DefaultPageSettings.Landscape = true;
                frmPrintView.PrintMap(ax.Map);
                Dialogs.Field<PrintDocument>(typeof(frmPrintView), "m_pPrintDoc").DefaultPageSettings.Landscape = false;
                string pdf = "", printed = null;
                // The printer writes asynchronously, so the new file is reread every 100 ms until
                // it contains the PDF end marker %%EOF, for at most 300 tries (about 30 seconds).
                for (int i = 0; i < 300 && !pdf.Contains("%%EOF"); i++)
                {
                    System.Threading.Thread.Sleep(100);
                    foreach (string file in Directory.GetFiles(dir, "*.pdf"))
                        if (!before.Contains(file))
                            pdf = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(printed = file));
                }
                // Deletes the printout before the assertions, so a failing check does not leave it
                // behind.
                if (printed != null)
                    File.Delete(printed);
                // In the MediaBox, width greater than height means a landscape page, and "/Count
                // 1" in the page tree means a single page.
                System.Text.RegularExpressions.Match box = System.Text.RegularExpressions.Regex.Match(pdf, @"/MediaBox \[0 0 (\d+) (\d+)\]");
                Assert.True(box.Success);
                Assert.True(int.Parse(box.Groups[1].Value) > int.Parse(box.Groups[2].Value));
                Assert.Contains("/Count 1", pdf);
            }
        }

        /// <summary>Fills Mono's save dialog (file type and name) and presses Save.</summary>
        private static void SaveAs(int FilterIndex, string FileName)
        {
            // Only queues the action; the dialog must appear later, during the export call. The
            // file dialog object sits in the form's "owner" field. FilterIndex is 1-based, while
            // the combo box's SelectedIndex is 0-based.
            Dialogs.WhenShown<Form>(f =>
            {
                object dialog = Dialogs.Field<object>(f, "owner");
                Dialogs.Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = FilterIndex - 1;
                Dialogs.Field<ComboBox>(dialog, "fileNameComboBox").Text = FileName;
                Dialogs.Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        [Fact]
        public void ExportWritesTheChosenFileType()
        {
            // A unique temporary directory per run, removed at the end when the assertions pass.
            string dir = Path.Combine(Path.GetTempPath(), "MapOutputTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AxMapControl ax = new AxMapControl();
            ax.Size = new Size(400, 300);
            IEnvelope env = new EnvelopeClass();
            env.PutCoords(0, 0, 800, 600);
            ax.ActiveView.Extent = env;
            // the third file type, BMP, and a name typed without extension; half a pixel a map unit
            IEnvelope part = new EnvelopeClass();
            // The 400x300 px control shows 800x600 map units, which is 0.5 px per unit. The
            // 200x100 unit part is therefore expected as a 100x50 px image.
            part.PutCoords(0, 0, 200, 100);
            // The name is typed without an extension. The file is then opened as map.bmp, so the
            // export must add the extension that matches the BMP type.
            SaveAs(3, Path.Combine(dir, "map"));
            frmExportMapToPicture.ExportMapToPicture(ax.ActiveView, part);
            using (Image img = Image.FromFile(Path.Combine(dir, "map.bmp")))
                Assert.Equal(new Size(100, 50), img.Size);
            Directory.Delete(dir, true);
        }

        /// <summary>The host's map for user1 (its manager sets the mine context) holding the grid-line layer and
        /// the seam 07 mine border (501000..505000 x 4203000..4207000).</summary>
        private static IMap GridMap()
        {
            // The manager object is not kept; only its construction on this map matters here. The
            // two layers are then looked up by name in SDE.
            IMap map = new MapClass();
            new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), "user1", map);
            map.AddLayer(MapLayerAOUtil.FindFeatureLayerByNameFromSDE("C140100JTKM00_GRIDLINE"));
            map.AddLayer(MapLayerAOUtil.FindFeatureLayerByNameFromSDE("C140100JTKM07_MINESURROUNDPLANNING"));
            return map;
        }

        /// <summary>Creates a grid through the grid manager's 新建 button.</summary>
        private static void CreateGrid(IMap Map, string Login, string Name, string XSpace, string YSpace)
        {
            // Outer action: when the grid manager form shows, it queues the creation-form action,
            // then posts the two clicks with BeginInvoke. The posted clicks run after the handler
            // returns, inside the modal loop. Handlers are registered before ShowDialog because
            // that call blocks until the manager form closes.
            Dialogs.WhenShown<frmWoofAndBackGroudColor>(m =>
            {
                Dialogs.WhenShown<frmCreateLongitudeAndWoof>(f =>
                {
                    // A feature maximum of 50000 and a checked checkBox1 are what the edit test
                    // later finds stored as DisFeatureMax and IsDisLabel.
                    Dialogs.Field<ComboBox>(f, "cboName").Text = Name;
                    Dialogs.Field<TextBox>(f, "txtLongitudeSpace").Text = XSpace;
                    Dialogs.Field<TextBox>(f, "txtWoofSpace").Text = YSpace;
                    Dialogs.Field<TextBox>(f, "txtFeatureMax").Text = "50000";
                    Dialogs.Field<CheckBox>(f, "checkBox1").Checked = true;
                    Dialogs.Click(f, "button3");
                });
                m.BeginInvoke((MethodInvoker)(() =>
                {
                    Dialogs.Click(m, "btnNew");
                    Dialogs.Click(m, "btnClose");
                }));
            });
            new frmWoofAndBackGroudColor(Map, Login).ShowDialog();
        }

        /// <summary>
        /// Collects every feature of the grid-line class whose GridName equals Name, with a
        /// non-recycling cursor so each row gets its own feature object.
        /// </summary>
        private static List<IFeature> GridFeatures(string Name)
        {
            IFeatureClass fc = MapLayerAOUtil.FindFeatureLayerByNameFromSDE("C140100JTKM00_GRIDLINE").FeatureClass;
            IQueryFilter filter = new QueryFilterClass();
            // The name is put into the where clause as text; the names used here are letters and
            // hex digits only.
            filter.WhereClause = "GridName='" + Name + "'";
            IFeatureCursor cursor = fc.Search(filter, false);
            List<IFeature> list = new List<IFeature>();
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                list.Add(f);
            return list;
        }

        [Fact]
        public void GridIsCreatedListedAgainAndEdited()
        {
            // A name made from six hex digits of a GUID, so repeated runs don't collide in the
            // shared database tables.
            string name = "grid" + Guid.NewGuid().ToString("N").Substring(0, 6);
            CreateGrid(GridMap(), "user1", name, "1000", "1000");
            Assert.NotEmpty(GridFeatures(name));

            // a new grid manager (as after a restart) lists the grid; editing it updates its row
            List<string> listed = new List<string>();
            string shownSpace = null;
            bool spaceLocked = false;
            // The second manager form records its listed grid names, selects the new grid and
            // queues the edit form's action. The edit form must show the stored spacing with its
            // box disabled, and it changes only the label maximum before saving.
            Dialogs.WhenShown<frmWoofAndBackGroudColor>(m =>
            {
                ListBox lst = Dialogs.Field<ListBox>(m, "lstGridName");
                foreach (object item in lst.Items)
                    listed.Add(item.ToString());
                lst.SelectedItem = name;
                Dialogs.WhenShown<frmCreateLongitudeAndWoof>(f =>
                {
                    shownSpace = Dialogs.Field<TextBox>(f, "txtLongitudeSpace").Text;
                    spaceLocked = !Dialogs.Field<TextBox>(f, "txtLongitudeSpace").Enabled;
                    Dialogs.Field<TextBox>(f, "txtLabelMax").Text = "20000";
                    Dialogs.Click(f, "button3");
                });
                m.BeginInvoke((MethodInvoker)(() =>
                {
                    Dialogs.Click(m, "btnEdit");
                    Dialogs.Click(m, "btnClose");
                }));
            });
            // A fresh map and manager form, so the list is read from stored data and not from the
            // form used to create the grid.
            new frmWoofAndBackGroudColor(GridMap(), "user1").ShowDialog();
            Assert.Contains(name, listed);
            Assert.Equal("1000", shownSpace);
            Assert.True(spaceLocked);

            // Reads the saved row back for user1. IsDisLabel is read as a 16-bit integer. The
            // feature maximum comes from creation, and the label maximum from the edit.
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT x, y, IsDisLabel, DisFeatureMax, DisLabelMax FROM GridSetInfo WHERE LoginID=@u AND GridName=@n", conn);
                cmd.Parameters.AddWithValue("@u", "user1");
                cmd.Parameters.AddWithValue("@n", name);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(1000.0, reader.GetDouble(0));
                    Assert.Equal(1000.0, reader.GetDouble(1));
                    Assert.Equal(1, reader.GetInt16(2));
                    Assert.Equal(50000.0, reader.GetDouble(3));
                    Assert.Equal(20000.0, reader.GetDouble(4));
                }
            }
        }

        [Fact]
        public void GridLinesComeFromTheSpacingsAndTheBorderExtent()
        {
            string name = "space" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The spacings differ (1000 in x, 700 in y) so that swapped axes would fail the line
            // checks.
            CreateGrid(GridMap(), "user1", name, "1000", "700");

            // border 501000..505000 x 4203000..4207000, rounded to 100 m, +200 on the maxima, then one
            // spacing out on each side: x 500000..506200, y 4202300..4207900
            List<string> lines = new List<string>();
            Dictionary<string, int> labels = new Dictionary<string, int>();
            int valueField = -1;
            // Features with a null or DBNull Value are grid lines. The others are label stubs,
            // keyed by their end points and holding the label value.
            foreach (IFeature f in GridFeatures(name))
            {
                IPolyline line = (IPolyline)f.Shape;
                string text = line.FromPoint.X + "," + line.FromPoint.Y + " " + line.ToPoint.X + "," + line.ToPoint.Y;
                valueField = f.Fields.FindField("Value");
                object value = f.get_Value(valueField);
                if (value == null || value is DBNull)
                    lines.Add(text);
                else
                    labels[text] = Convert.ToInt32(value);
            }
            // vertical lines every 1000 from 500000 to 506000, each ending on the last horizontal line
            for (int x = 500000; x <= 506000; x += 1000)
                Assert.Contains(x + ",4202300 " + x + ",4207900", lines);
            // horizontal lines every 700 from 4202300 to 4207900, each ending on the last vertical line
            for (int y = 4202300; y <= 4207900; y += 700)
                Assert.Contains("500000," + y + " 506000," + y, lines);
            // 7 vertical lines (500000..506000 in steps of 1000) plus 9 horizontal lines ((4207900
            // - 4202300) / 700 + 1).
            Assert.Equal(7 + 9, lines.Count);
            // two 5-unit label stubs per line: full value at the edges, the value mod 10000 inside
            Assert.Equal(2 * lines.Count, labels.Count);
            // Examples: the first vertical line (x 500000) carries its full value; the inner line
            // at 501000 shows 1000 at its top end; the last horizontal line (y 4207900) carries
            // its full value at x 506000; the inner y 4203000 shows 3000. Each stub points 5 units
            // inward.
            Assert.Equal(500000, labels["500000,4202300 500000,4202305"]);
            Assert.Equal(1000, labels["501000,4207900 501000,4207895"]);
            Assert.Equal(4207900, labels["506000,4207900 505995,4207900"]);
            Assert.Equal(3000, labels["500000,4203000 500005,4203000"]);
        }

        [Fact]
        public void MapElementsAndThePointQuery()
        {
            // The element helpers are checked on fixed inputs: symbol colours through IRgbColor,
            // and geometry coordinates read back exactly.
            IPoint p = new PointClass();
            p.PutCoords(10, 20);
            // filled shapes: the fill and outline colours given, on a polygon of the arc
            IElement circle = GapMapElementUtil.DrawCircleElement(p, 20, Color.Red, Color.Blue);
            // Fill red and outline blue are checked through their red and blue channels, as 255/0
            // and 0/255.
            IFillSymbol pFill = (IFillSymbol)((IFillShapeElement)circle).Symbol;
            Assert.IsAssignableFrom<ICircleElement>(circle);
            Assert.IsAssignableFrom<IPolygon>(circle.Geometry);
            Assert.Equal(new[] { 255, 0 }, new[] { ((IRgbColor)pFill.Color).Red, ((IRgbColor)pFill.Color).Blue });
            Assert.Equal(new[] { 0, 255 }, new[] { ((IRgbColor)pFill.Outline.Color).Red, ((IRgbColor)pFill.Outline.Color).Blue });
            IElement ellipse = GapMapElementUtil.DrawEllipticArcElement(0, 0, 20, 10, Color.Red, Color.Blue);
            Assert.IsAssignableFrom<IEllipseElement>(ellipse);
            Assert.IsAssignableFrom<IPolygon>(ellipse.Geometry);
            Assert.Equal(255, ((IRgbColor)((IFillSymbol)((IFillShapeElement)ellipse).Symbol).Color).Red);
            // the text with its symbol at the point
            ITextSymbol pTextSymbol = new TextSymbolClass();
            IElement text = GapMapElementUtil.DrawTextElement(p, "A", pTextSymbol);
            Assert.Equal("A", ((ITextElement)text).Text);
            Assert.Same(pTextSymbol, ((ITextElement)text).Symbol);
            Assert.Equal(new[] { 10.0, 20.0 }, new[] { ((IPoint)text.Geometry).X, ((IPoint)text.Geometry).Y });
            // the rectangle on its corners, the line between its ends
            IEnvelope rect = (IEnvelope)GapMapElementUtil.DrawRactanglePolygonElement(1, 2, 3, 4, Color.Red, Color.Blue).Geometry;
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, new[] { rect.XMin, rect.YMin, rect.XMax, rect.YMax });
            IElement line = GapMapElementUtil.DrawLineElement(0, 0, 3, 4, Color.Red);
            IPolyline pLine = (IPolyline)line.Geometry;
            Assert.Equal(new[] { 0.0, 0.0, 3.0, 4.0 }, new[] { pLine.FromPoint.X, pLine.FromPoint.Y, pLine.ToPoint.X, pLine.ToPoint.Y });
            Assert.Equal(255, ((IRgbColor)((ILineElement)line).Symbol.Color).Red);

            // borehole ZK2 at (505000, 4206000): found within 5 map units of (505003, 4206004), not within 2
            IFeatureLayer holes = MapLayerAOUtil.FindFeatureLayerByNameFromSDE("C140100JTKM00_BOREHOLE");
            // The offset from ZK2 is (3, 4), a distance of exactly 5 units, so the search finds
            // the borehole with tolerance 5 and returns null with tolerance 2.
            IPoint near = new PointClass();
            near.PutCoords(505003, 4206004);
            IFeature hole = GapMapElementUtil.FindFeatureFromFeatureLayer(5, near, holes);
            Assert.Equal("ZK2", hole.get_Value(hole.Fields.FindField("Name")));
            Assert.Null(GapMapElementUtil.FindFeatureFromFeatureLayer(2, near, holes));
            // a click 10 map units from 运煤专线, inside the box of 矿区公路 but about 445 units from that road
            IFeatureLayer roads = MapLayerAOUtil.FindFeatureLayerByNameFromSDE("C140100JTKM00_SURFACEROAD");
            IPoint click = new PointClass();
            click.PutCoords(505110, 4205000);
            // With tolerance 15 the nearby road is returned. The other road, whose bounding box
            // holds the click, is not, which shows the result goes by distance to the line.
            IFeature road = GapMapElementUtil.FindFeatureFromFeatureLayer(15, click, roads);
            Assert.Equal("运煤专线", road.get_Value(road.Fields.FindField("Name")));
        }
    }
}
