/*
 * Collects the grid name, the two line spacings, the line and label colors, a label switch and two
 * scale ranges, then saves them as a settings row and, when creating, draws a grid of lines into a
 * map layer. The two static EditLongitudeAndWoof methods build the form, set m_IsCreate, and pick
 * the grid layer and a border layer from the map by matching dataset browse names. In edit mode
 * they also load the saved row into the controls. On OK, button3_Click runs ValidateInputInfo and
 * then either inserts a row and calls CreateGridFeature, or updates the row's display settings.
 * CreateGridFeature takes the border feature's envelope, rounds and widens it, and inside one edit
 * operation stores each line along with two short end stubs that carry its label value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmCreateLongitudeAndWoof : Form
    {
        /// <summary>
        /// Map handed in by the entry points, whose layers they scan; it is stored on the form as
        /// it is passed.
        /// </summary>
        private IMap m_pMap = null;
        /// <summary>
        /// Layer whose feature class receives every generated line and stub. It stays null when no
        /// map layer's browse name matches; CreateGridFeature then throws on its first
        /// CreateFeature, and its catch aborts the edit operation.
        /// </summary>
        private IFeatureLayer m_pLongitudeWoofLayer = null;
        /// <summary>
        /// Layer whose first feature's envelope sets the grid extent. If it is null,
        /// CreateGridFeature throws at Search, before any edit operation starts.
        /// </summary>
        private IFeatureLayer m_pMineBorderLayer = null;

        /// <summary>
        /// Set by the entry points from the first map layer whose name matches; read by
        /// CreateGridFeature through the field.
        /// </summary>
        public IFeatureLayer LongitudeWoofLayer
        {
            set { m_pLongitudeWoofLayer = value; }
            get { return m_pLongitudeWoofLayer; }
        }

        public IFeatureLayer MineBorderLayer
        {
            set { m_pMineBorderLayer = value; }
            get { return m_pMineBorderLayer; }
        } 

        /// <summary>
        /// Together with the grid name, this keys the settings row for lookups, the duplicate check
        /// and updates. It is also written into the UserName field of every generated feature.
        /// </summary>
        private string m_LoginID;
        /// <summary>
        /// True from the overload with an out parameter and false from the one that takes a name.
        /// It decides between insert plus generation and update only, and it turns the
        /// duplicate-name check on or off.
        /// </summary>
        private bool m_IsCreate;

        /// <summary>
        /// Parent form that is told map edits need saving, once grid generation has committed.
        /// </summary>
        frmWoofAndBackGroudColor m_frmWoofAndBackGroudColor = null;

        /// <summary>
        /// Private, so instances come only from the two static EditLongitudeAndWoof methods, which
        /// set the state the handlers rely on.
        /// </summary>
        private frmCreateLongitudeAndWoof()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create-mode entry. It returns true, with strGridName holding the trimmed combo text,
        /// only when the dialog closes with OK. Cancel or any exception returns false with
        /// strGridName empty.
        /// </summary>
        public static bool EditLongitudeAndWoof(frmWoofAndBackGroudColor afrmWoofAndBackGroudColor, IMap pMap, string LoginID, out string strGridName)
        {
            strGridName = string.Empty;
            try
            {
                frmCreateLongitudeAndWoof f = new frmCreateLongitudeAndWoof();
                f.m_frmWoofAndBackGroudColor = afrmWoofAndBackGroudColor;
                f.m_pMap = pMap;
                f.m_LoginID = LoginID;
                f.m_IsCreate = true;

                string strGridLayerName = string.Empty;
                // Grid layer name built with the polyline geometry type and the code "00". The
                // comparison below is case-insensitive through ToUpper, and the first matching
                // layer in map order wins.
                strGridLayerName = ZipClassName.GetLayerFullName(EnumLayerName.GridLine, "00", EnumGeometryType.polyline);
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pLayer = (IFeatureLayer)pMap.get_Layer(i);
                        // The cast requires the layer's feature class to implement IDataset, since
                        // BrowseName is read from it.
                        IDataset pDataset = (IDataset)pLayer.FeatureClass;
                        if (pDataset.BrowseName.ToUpper() == strGridLayerName.ToUpper())
                        {
                            f.LongitudeWoofLayer = pLayer;
                            break;
                        }
                    }
                }

                // Two candidate border names per coal seam of the current mine: a polyline
                // MineSurroundPlanning name and a polygon RoadwayService name. The border is the
                // first map layer, in map order, whose name is in this list, not the first
                // candidate in list order.
                List<string> lstBorderLayerName = new List<string>();
                string strName = string.Empty;
                foreach (CoalSeamInfo pCoalSeamInfo in ZipClassName.CurMineCoalSeamInfo)
                {
                    strName = ZipClassName.GetLayerFullName(EnumLayerName.MineSurroundPlanning, pCoalSeamInfo.CoalSeamCode, EnumGeometryType.polyline);
                    lstBorderLayerName.Add(strName.ToUpper());
                    strName = ZipClassName.GetLayerFullName(EnumLayerName.RoadwayService, pCoalSeamInfo.CoalSeamCode, EnumGeometryType.polygon);
                    lstBorderLayerName.Add(strName.ToUpper());
                }

                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pLayer = (IFeatureLayer)pMap.get_Layer(i);
                        IDataset pDataset = (IDataset)pLayer.FeatureClass;
                        if (lstBorderLayerName.Contains(pDataset.BrowseName.ToUpper()))
                        {
                            f.MineBorderLayer = pLayer;
                            break;
                        }
                    }
                }

                // Runs modally. button3_Click does all saving and generation before the dialog
                // closes with OK.
                DialogResult res = f.ShowDialog();

                if (res == DialogResult.OK)
                {
                    strGridName = f.cboName.Text.Trim();
                    return true;
                }
                strGridName = "";
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including a failure in the layer search, returns false and shows
                // no message.
                return false;
            }
        }

        /// <summary>
        /// Edit-mode entry for an existing grid name. It returns true only on OK. Its layer
        /// matching differs from create mode: the grid name uses the multipoint type, and the
        /// border is limited to RoadwayService polygons with codes "07" or "08".
        /// </summary>
        public static bool EditLongitudeAndWoof(frmWoofAndBackGroudColor afrmWoofAndBackGroudColor, IMap pMap, string strName, string LoginID)
        {
            try
            {
                frmCreateLongitudeAndWoof f = new frmCreateLongitudeAndWoof();
                f.m_frmWoofAndBackGroudColor = afrmWoofAndBackGroudColor;
                f.m_pMap = pMap;
                f.m_LoginID = LoginID;
                f.m_IsCreate = false;

                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pLayer = (IFeatureLayer)pMap.get_Layer(i);
                        IDataset pDataset = (IDataset)pLayer.FeatureClass;
                        // The expected name is rebuilt on each iteration; the first layer in map
                        // order that matches becomes the grid layer.
                        if (pDataset.BrowseName.ToUpper() == ZipClassName.GetLayerFullName(EnumLayerName.GridLine, "00", EnumGeometryType.multipoint).ToUpper())
                        {
                            f.LongitudeWoofLayer = pLayer;
                            break;
                        }
                    }
                }

                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pLayer = (IFeatureLayer)pMap.get_Layer(i);
                        IDataset pDataset = (IDataset)pLayer.FeatureClass;
                        if (pDataset.BrowseName.ToUpper() == ZipClassName.GetLayerFullName(EnumLayerName.RoadwayService, "07", EnumGeometryType.polygon).ToUpper()
                            || pDataset.BrowseName.ToUpper() == ZipClassName.GetLayerFullName(EnumLayerName.RoadwayService, "08", EnumGeometryType.polygon).ToUpper())
                        {
                            f.MineBorderLayer = pLayer;
                            break;
                        }
                    }
                }

                // Name and spacings are locked because the update statement changes neither
                // GridName nor x and y, and edit mode generates no new lines.
                f.cboName.Text = strName;
                f.cboName.Enabled = false;
                f.txtLongitudeSpace.Enabled = false;
                f.txtWoofSpace.Enabled = false;


                // Values go in as parameters. The table name comes from GetLayerFullName and is
                // joined into the text.
                string strSql = "Select * From " + ZipClassName.GetLayerFullName(EnumLayerName.GridSetInfo, "00", EnumGeometryType.multipoint)
                                    + " Where LoginID=@LoginID And GridName=@GridName";
                string strConn = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                using (SqlConnection conn = new SqlConnection(strConn))
                {
                    conn.Open();
                    SqlCommand pCommand = new SqlCommand(strSql, conn);
                    pCommand.Parameters.AddWithValue("@LoginID", LoginID ?? string.Empty);
                    pCommand.Parameters.AddWithValue("@GridName", strName ?? string.Empty);
                    SqlDataReader reader = pCommand.ExecuteReader();
                    // Only the first matching row is read. With no match, the controls keep their
                    // designer defaults: empty spacing boxes, black color buttons and "0" in the
                    // range boxes.
                    if (reader.Read())
                    {
                        f.txtLongitudeSpace.Text = reader["x"].ToString();
                        f.txtWoofSpace.Text = reader["y"].ToString();
                        // Colors are stored as ARGB integers, the same form that ToArgb produces
                        // in AddGridSetParameters, so they round-trip exactly.
                        f.btnLongitudeColor.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(reader["gridcolor"]));
                        f.btnLabelColor.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(reader["labcolor"]));
                        // IsDisLabel is written as Int16 0 or 1 by AddGridSetParameters;
                        // Convert.ToBoolean maps 0 to false and any other value to true.
                        f.checkBox1.Checked = Convert.ToBoolean(reader["IsDisLabel"]);
                        f.txtFeatureMin.Text = reader["DisFeatureMin"].ToString();
                        f.txtFeatureMax.Text = reader["DisFeatureMax"].ToString();
                        f.txtLabelMin.Text = reader["DisLabelMin"].ToString();
                        f.txtLabelMax.Text = reader["DisLabelMax"].ToString();
                    }
                    conn.Close();
                }

                DialogResult res = f.ShowDialog();

                if (res == DialogResult.OK)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Seeds the dialog with the button's current color, so cancelling leaves it unchanged. The
        /// button's BackColor is the only place the chosen line color is kept until it is saved.
        /// </summary>
        private void btnLongitudeColor_Click(object sender, EventArgs e)
        {
            colorDlg.Color = btnLongitudeColor.BackColor;
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                btnLongitudeColor.BackColor = colorDlg.Color;
            }
        }

        /// <summary>
        /// The designer wires this to btnLabelColor, so it edits the label color even though its
        /// name says otherwise.
        /// </summary>
        private void btnWoofColor_Click(object sender, EventArgs e)
        {
            colorDlg.Color = btnLabelColor.BackColor;
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                btnLabelColor.BackColor = colorDlg.Color;
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs the checks in order. The first failure shows a message, focuses the offending
        /// control and returns false. The name is tested untrimmed here, while every later use
        /// trims it.
        /// </summary>
        private bool ValidateInputInfo()
        {
            if (cboName.Text == "")
            {
                MessageBox.Show("名称不能为空!", " 错误");
                cboName.Focus();
                return false;
            }

            double dTemp;

            // Spacings must parse to a value above zero. Zero or a negative step would keep the
            // CreateGridFeature loops from moving past their upper bound.
            if (txtWoofSpace.Text.Trim() == "" || !double.TryParse(txtWoofSpace.Text.Trim(), out dTemp) || dTemp <= 0)
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtWoofSpace.Focus();
                return false;
            }

            if (txtLongitudeSpace.Text.Trim() == "" || !double.TryParse(txtLongitudeSpace.Text.Trim(), out dTemp) || dTemp <= 0)
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtLongitudeSpace.Focus();
                return false;
            }

            // The four range boxes only need to parse. Min is not required to be below max, and
            // negatives pass.
            if (txtFeatureMax.Text.Trim() == "" || !double.TryParse(txtFeatureMax.Text.Trim(), out dTemp))
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtFeatureMax.Focus();
                return false;
            }

            if (txtFeatureMin.Text.Trim() == "" || !double.TryParse(txtFeatureMin.Text.Trim(), out dTemp))
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtFeatureMin.Focus();
                return false;
            }

            if (txtLabelMin.Text.Trim() == "" || !double.TryParse(txtLabelMin.Text.Trim(), out dTemp))
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtLabelMin.Focus();
                return false;
            }

            if (txtLabelMax.Text.Trim() == "" || !double.TryParse(txtLabelMax.Text.Trim(), out dTemp))
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtLabelMax.Focus();
                return false;
            }

            // Checked only when creating. Any existing row with the same login and trimmed name
            // blocks the insert; returning from inside using still disposes the connection.
            if (m_IsCreate)
            {
                string strConn = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                string strSql = "Select * From " + ZipClassName.GetLayerFullName(EnumLayerName.GridSetInfo, "00", EnumGeometryType.multipoint)
                                + " Where LoginID=@LoginID And GridName=@GridName";

                using (SqlConnection conn = new SqlConnection(strConn))
                {
                    conn.Open();
                    SqlCommand pCommand = new SqlCommand(strSql, conn);
                    pCommand.Parameters.AddWithValue("@LoginID", m_LoginID ?? string.Empty);
                    pCommand.Parameters.AddWithValue("@GridName", cboName.Text.Trim());
                    SqlDataReader reader = pCommand.ExecuteReader();
                    if (reader.Read())
                    {
                        MessageBox.Show("此经纬线名称已存在！", "错误");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the grid inside a single edit operation and reports its own failures with a
        /// message. Because it throws nothing, button3_Click proceeds whether or not generation
        /// succeeds.
        /// </summary>
        private void CreateGridFeature()
        {
            IWorkspaceEdit pWorkspaceEdit = null;
            try
            {
                //1.得到矿界范围
                IPoint pFromPoint, pToPoint;
                IPolyline pLine;
                //1.1.得到四至点坐标
                IFeatureCursor pFeatureCursor = m_pMineBorderLayer.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                // Convert.ToInt32 rounds to the nearest integer rather than down. Example: XMin
                // 523456.7 gives 5234.567, which becomes 5235 and then 523500; XMax 524120.3 gives
                // 5241, then 524100 plus 200 is 524300. With spacing 500, the widening below makes
                // the range 523000 to 524800.
                double dXMin = Convert.ToInt32(pFeature.ShapeCopy.Envelope.XMin / 100) * 100;
                double dXMax = Convert.ToInt32(pFeature.ShapeCopy.Envelope.XMax / 100) * 100+200;
                double dYMin = Convert.ToInt32(pFeature.ShapeCopy.Envelope.YMin / 100) * 100;
                double dYMax = Convert.ToInt32(pFeature.ShapeCopy.Envelope.YMax / 100) * 100+200;
                //1.2.四周各向外扩展一个间距
                dXMin = dXMin - Convert.ToDouble(txtLongitudeSpace.Text.Trim());
                dXMax = dXMax + Convert.ToDouble(txtLongitudeSpace.Text.Trim());
                dYMin = dYMin - Convert.ToDouble(txtWoofSpace.Text.Trim());
                dYMax = dYMax + Convert.ToDouble(txtWoofSpace.Text.Trim());
                //2.开始编辑操作
                pWorkspaceEdit = (IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace;
                pWorkspaceEdit.StartEditOperation();
                //3.创建经线
                for (double dLongitude = dXMin; dLongitude <= dXMax; dLongitude += Convert.ToDouble(txtLongitudeSpace.Text.Trim()))
                {
                    pFromPoint = new PointClass();
                    pFromPoint.X = dLongitude;
                    pFromPoint.Y = dYMin;

                    pToPoint = new PointClass();
                    pToPoint.X = dLongitude;
                    // The line length is cut to whole multiples of the latitude spacing, so it ends
                    // on the last horizontal line. Example: Y from 5000 to 5750 with spacing 200
                    // gives 3 * 200, so the line ends at 5600.
                    pToPoint.Y = dYMin
                        + (int)((dYMax - dYMin) / Convert.ToDouble(txtWoofSpace.Text.Trim())) * Convert.ToDouble(txtWoofSpace.Text.Trim());

                    pLine = new PolylineClass();
                    pLine.FromPoint = pFromPoint;
                    pLine.ToPoint = pToPoint;
                    // Makes the shape Z-aware and sets every vertex Z to 0. The same step is
                    // repeated for each stub.
                    IZAware zAware1 = (IZAware)pLine;
                    zAware1.ZAware = true;
                    IZ Z1 = (IZ)pLine;
                    Z1.SetConstantZ(0);  

                    IFeature pFeature1 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    pFeature1.Shape = pLine;
                    pFeature1.set_Value(pFeature1.Fields.FindField("UserName"), m_LoginID);
                    pFeature1.set_Value(pFeature1.Fields.FindField("GridName"), cboName.Text.Trim());

                    // The first and last lines get the full coordinate; inner lines get only the
                    // remainder modulo 10000, truncated to an int. Example: 523000 stays 523000,
                    // 523500 becomes 3500, and 524500 stays whole because 524500 plus 500 exceeds
                    // 524800.
                    int dLongitudeTemp = 0;
                    if (dLongitude == dXMin || dLongitude + Convert.ToDouble(txtLongitudeSpace.Text.Trim()) > dXMax)
                    {
                        dLongitudeTemp = (int)(dLongitude);
                    }
                    else
                    {
                        dLongitudeTemp = (int)(dLongitude % 10000);                    
                    }
                    // The line itself gets no Value. Only the two stubs below carry the label
                    // number.
                    pFeature1.Store();

                    //在经线最底端生成一个注记点
                    IFeature pFeature2 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    IPoint AnnoPoint = new PointClass();
                    IPoint AnnoPoint1 = new PointClass();
                    AnnoPoint.PutCoords(dLongitude, pFromPoint.Y);
                    AnnoPoint1.PutCoords(dLongitude, pFromPoint.Y + 5);
                    IPolyline AnnoLine = new PolylineClass();
                    AnnoLine.FromPoint = AnnoPoint;
                    AnnoLine.ToPoint = AnnoPoint1;
                    zAware1 = (IZAware)AnnoLine;
                    zAware1.ZAware = true;
                    Z1 = (IZ)AnnoLine;
                    Z1.SetConstantZ(0);  
                    pFeature2.Shape = AnnoLine;
                    pFeature2.set_Value(pFeature2.Fields.FindField("UserName"), m_LoginID);
                    pFeature2.set_Value(pFeature2.Fields.FindField("GridName"), cboName.Text.Trim());
                    pFeature2.set_Value(pFeature2.Fields.FindField("Value"), dLongitudeTemp);
                    pFeature2.Store();

                    //在经线最顶端也生成一个注记点
                    IFeature pFeature3 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    IPoint AnnoPoint2 = new PointClass();
                    IPoint AnnoPoint3 = new PointClass();
                    AnnoPoint2.PutCoords(dLongitude, pToPoint.Y);
                    AnnoPoint3.PutCoords(dLongitude, pToPoint.Y - 5);
                    IPolyline AnnoLine1 = new PolylineClass();
                    AnnoLine1.FromPoint = AnnoPoint2;
                    AnnoLine1.ToPoint = AnnoPoint3;
                    zAware1 = (IZAware)AnnoLine1;
                    zAware1.ZAware = true;
                    Z1 = (IZ)AnnoLine1;
                    Z1.SetConstantZ(0);  
                    pFeature3.Shape = AnnoLine1;
                    pFeature3.set_Value(pFeature3.Fields.FindField("UserName"), m_LoginID);
                    pFeature3.set_Value(pFeature3.Fields.FindField("GridName"), cboName.Text.Trim());
                    pFeature3.set_Value(pFeature3.Fields.FindField("Value"), dLongitudeTemp);
                    pFeature3.Store();
                }

                //4.创建纬线
                for (double dWoof = dYMin; dWoof <= dYMax; dWoof += Convert.ToDouble(txtWoofSpace.Text.Trim()))
                {
                    pFromPoint = new PointClass();
                    pFromPoint.X = dXMin;
                    pFromPoint.Y = dWoof;

                    pToPoint = new PointClass();
                    // Horizontal lines are cut to whole multiples of the longitude spacing,
                    // measured from dXMin, so they end on the last vertical line.
                    pToPoint.X = dXMin + 
                        (int)((dXMax - dXMin) / Convert.ToDouble(txtLongitudeSpace.Text.Trim())) * Convert.ToDouble(txtLongitudeSpace.Text.Trim());
                    pToPoint.Y = dWoof;

                    pLine = new PolylineClass();
                    pLine.FromPoint = pFromPoint;
                    pLine.ToPoint = pToPoint;
                    IZAware zAware1 = (IZAware)pLine;
                    zAware1.ZAware = true;
                    IZ Z1 = (IZ)pLine;
                    Z1.SetConstantZ(0);  

                    IFeature pFeature1 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    pFeature1.Shape = pLine;
                    pFeature1.set_Value(pFeature1.Fields.FindField("UserName"), m_LoginID);
                    pFeature1.set_Value(pFeature1.Fields.FindField("GridName"), cboName.Text.Trim());

                    // The same first, last and modulo labeling rule as for vertical lines, applied
                    // to the Y value, which is stored in the reused variable.
                    int dLongitudeTemp = 0;
                    if (dWoof == dYMin || dWoof + Convert.ToDouble(txtWoofSpace.Text.Trim()) > dYMax)
                    {
                        dLongitudeTemp = (int)(dWoof);
                    }
                    else
                    {
                        dLongitudeTemp = (int)(dWoof % 10000);
                    }
                    pFeature1.Store();

                    //在纬线最左端生成一个注记点
                    IFeature pFeature2 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    IPoint AnnoPoint = new PointClass();
                    IPoint AnnoPoint1 = new PointClass();
                    AnnoPoint.PutCoords(pFromPoint.X, dWoof);
                    AnnoPoint1.PutCoords(pFromPoint.X + 5, dWoof);
                    IPolyline AnnoLine = new PolylineClass();
                    AnnoLine.FromPoint = AnnoPoint;
                    AnnoLine.ToPoint = AnnoPoint1;
                    zAware1 = (IZAware)AnnoLine;
                    zAware1.ZAware = true;
                    Z1 = (IZ)AnnoLine;
                    Z1.SetConstantZ(0);  
                    pFeature2.Shape = AnnoLine;
                    pFeature2.set_Value(pFeature2.Fields.FindField("UserName"), m_LoginID);
                    pFeature2.set_Value(pFeature2.Fields.FindField("GridName"), cboName.Text.Trim());
                    pFeature2.set_Value(pFeature2.Fields.FindField("Value"), dLongitudeTemp);
                    pFeature2.Store();

                    //在纬线最右端也生成一个注记点
                    IFeature pFeature3 = m_pLongitudeWoofLayer.FeatureClass.CreateFeature();
                    IPoint AnnoPoint2 = new PointClass();
                    IPoint AnnoPoint3 = new PointClass();
                    AnnoPoint2.PutCoords(pToPoint.X, dWoof);
                    AnnoPoint3.PutCoords(pToPoint.X - 5, dWoof);
                    IPolyline AnnoLine1 = new PolylineClass();
                    AnnoLine1.FromPoint = AnnoPoint2;
                    AnnoLine1.ToPoint = AnnoPoint3;
                    zAware1 = (IZAware)AnnoLine1;
                    zAware1.ZAware = true;
                    Z1 = (IZ)AnnoLine1;
                    Z1.SetConstantZ(0);  
                    pFeature3.Shape = AnnoLine1;
                    pFeature3.set_Value(pFeature3.Fields.FindField("UserName"), m_LoginID);
                    pFeature3.set_Value(pFeature3.Fields.FindField("GridName"), cboName.Text.Trim());
                    pFeature3.set_Value(pFeature3.Fields.FindField("Value"), dLongitudeTemp);
                    pFeature3.Store();
                }

                //5.结束编辑
                pWorkspaceEdit.StopEditOperation();
                m_frmWoofAndBackGroudColor.NofityNeedSaveMapEdit();
            }
            catch (Exception ex)
            {
                // Lines already stored by the failed operation are taken back.
                if (pWorkspaceEdit != null) pWorkspaceEdit.AbortEditOperation();
                MessageBox.Show("生成经纬线出错！错误：" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the parameters shared by the insert and the update. Colors go in as ARGB ints, the
        /// checkbox as Int16 0 or 1, and the ranges as doubles, which were already checked by
        /// TryParse.
        /// </summary>
        private void AddGridSetParameters(SqlCommand command)
        {
            command.Parameters.AddWithValue("@GridName", cboName.Text.Trim());
            command.Parameters.AddWithValue("@GridColor", btnLongitudeColor.BackColor.ToArgb());
            command.Parameters.AddWithValue("@IsDisLabel", Convert.ToInt16(checkBox1.Checked));
            command.Parameters.AddWithValue("@LoginID", m_LoginID ?? string.Empty);
            command.Parameters.AddWithValue("@labColor", btnLabelColor.BackColor.ToArgb());
            command.Parameters.AddWithValue("@DisFeatureMin", Convert.ToDouble(txtFeatureMin.Text.Trim()));
            command.Parameters.AddWithValue("@DisFeatureMax", Convert.ToDouble(txtFeatureMax.Text.Trim()));
            command.Parameters.AddWithValue("@DisLabelMin", Convert.ToDouble(txtLabelMin.Text.Trim()));
            command.Parameters.AddWithValue("@DisLabelMax", Convert.ToDouble(txtLabelMax.Text.Trim()));
        }

        /// <summary>
        /// OK handler: validate, write the settings row, then generate lines in create mode, and
        /// close with OK. The row is inserted before generation, so it remains even when
        /// CreateGridFeature fails.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateInputInfo())
                {
                    return;
                }
                SqlCommand command;
                string strConn = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                // New rows get IsUsed set to the literal 0 and MapColor set to white, which is
                // added only on the insert path.
                string strSaveSql = "Insert into " + ZipClassName.GetLayerFullName(EnumLayerName.GridSetInfo, "00", EnumGeometryType.multipoint)
                        + " ( GridName,GridColor,x,y,IsDisLabel,LoginID,labColor,MapColor,IsUsed,DisFeatureMin,DisFeatureMax,DisLabelMin,DisLabelMax) "
                        + "Values(@GridName,@GridColor,@x,@y,@IsDisLabel,@LoginID,@labColor,@MapColor,0,"
                        + "@DisFeatureMin,@DisFeatureMax,@DisLabelMin,@DisLabelMax )";

                // The update leaves GridName, x, y, MapColor and IsUsed as they were, which is why
                // edit mode locks the name and spacing boxes.
                string strUpdateSql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.GridSetInfo, "00", EnumGeometryType.multipoint)
                        + " Set GridColor=@GridColor,IsDisLabel=@IsDisLabel"
                        + ",labColor=@labColor,DisFeatureMin=@DisFeatureMin"
                        + ",DisFeatureMax=@DisFeatureMax,DisLabelMin=@DisLabelMin"
                        + ",DisLabelMax=@DisLabelMax Where LoginID=@LoginID And GridName=@GridName";
                using (SqlConnection conn = new SqlConnection(strConn))
                {
                    conn.Open();
                    
                    if (m_IsCreate)
                    {
                        command = new SqlCommand(strSaveSql, conn);
                        AddGridSetParameters(command);
                        command.Parameters.AddWithValue("@x", Convert.ToDouble(txtLongitudeSpace.Text.Trim()));
                        command.Parameters.AddWithValue("@y", Convert.ToDouble(txtWoofSpace.Text.Trim()));
                        command.Parameters.AddWithValue("@MapColor", Color.White.ToArgb());
                        command.ExecuteNonQuery();
                        // Generation runs while the SQL connection is still open, but it writes
                        // through the SDE workspace, not through this connection.
                        CreateGridFeature();
                    }
                    else
                    {
                        command = new SqlCommand(strUpdateSql, conn);
                        AddGridSetParameters(command);
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only when no SQL exception occurred. The caller then reads cboName for
                // the grid name.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception here shows the message and keeps the dialog open, so the user can
                // correct input and retry.
                MessageBox.Show("保存失败!" + ex.Message,"系统提示");
            }
        }

        /// <summary>
        /// Only digits and backspace (char 8) pass; any other key is replaced by char 0 and not
        /// inserted. Typed spacings therefore have no sign or decimal point, and ValidateInputInfo
        /// still checks the final text.
        /// </summary>
        private void txtLongitudeSpace_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.KeyChar = (char)0;
            }  
        }

        /// <summary>
        /// Same key filter for the latitude spacing box.
        /// </summary>
        private void txtWoofSpace_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.KeyChar = (char)0;
            }  
        }

    }
}
