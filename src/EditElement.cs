/*
 * Lets the user drag or resize a rectangle graphic element on the map using ArcObjects display
 * feedbacks. OnMouseMove runs hit tests while no drag is active and sets one of two mode flags:
 * corner (vertex) selected or body movable. It also picks the cursor. OnMouseDown starts a resize
 * or move feedback according to those flags, OnMouseMove passes pointer positions to the active
 * feedback, and OnMouseUp stops it. The stopped envelope is then written back to the element, and
 * the second view set through MainAview is zoomed to it. Before any mouse event, the caller must
 * assign Element and MainAview and must call CreateMore, because the handlers use the screen
 * display, graphics container and main view it prepares.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Everything acts only on the single element assigned through Element, and only when that
    /// element is an IRectangleElement or its geometry is an IEnvelope. Events for any other
    /// element are ignored.
    /// </summary>
    public class EditElement : BaseTool
    {
        //屏幕显示属性
        private IScreenDisplay m_pScreenDisplay;
        //交互反馈
        private IDisplayFeedback m_pDisplayFeedback;
        //被编辑元素
        private IElement m_pElement;
        //图形容器
        private IGraphicsContainer m_pGraphicsContainer;
        //矩形反馈接口
        private IResizeEnvelopeFeedback m_pResEnvelopeFB;
        /// <summary>
        /// Records the segment index from the last vertex hit test. Nothing in this class reads it
        /// afterwards.
        /// </summary>
        private int m_lngSegIndex;
        //是否在范围内
        private bool m_IsInTol;
        //是否可移动
        private bool m_IsCanMove;
        //是否顶点被选中
        private bool m_IsVertexSelect;
        //设置光标类型以反映拖曳功能
        private int m_MouseCursor;
        private bool m_IsRightButtonDown;
        private ILineMovePointFeedback m_pLineMovePF;
        private IPolygonMovePointFeedback m_pPolygonMovePF;
        private IActiveView m_pMainAview = null;

        #region BaseCommand 成员
        public override int CmdIndex
        {
            // A fixed index, 11, which identifies this command to the BaseTool framework.
            get { return 11; }
        }

        public override Bitmap GetBitmap
        {
            get { return null; }
        }

        #region ITool 成员/方法集

        public override System.String ClassName
        {
            get { return "EditElement"; }
        }
        public override string Caption
        {
            get { return "编辑标注"; }
        }
        public IElement Element
        {
            set { this.m_pElement = value; }
        }
        #endregion

        #region BaseTool 成员

        public IActiveView MainAview
        {
            set { this.m_pMainAview = value; }
        }

        /// <summary>
        /// Returns the handle of whichever cursor resource the most recent OnMouseMove or
        /// CreateMore chose.
        /// </summary>
        public override int Cursor
        {
            get { return this.m_MouseCursor; }
        }
        #endregion

        #endregion
        /// <summary>
        /// 用于初始化其他工具家属
        /// </summary>
        public override void CreateMore()
        {
            //获取地图显示的屏幕属性
            m_pScreenDisplay = m_pActiveView.ScreenDisplay;
            //获取数据视图中的图形容器
            m_pGraphicsContainer = m_pActiveView.GraphicsContainer;
            //初始化鼠标属性
            m_MouseCursor=MapLayerManagerRes.wsnormal.Handle.ToInt32();
        }

        public override bool Deactivate()
        {
            return base.Deactivate();
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // The pointer is converted from screen pixels to map units, so every tolerance and
            // distance below is in map units.
            IPoint pPoint = m_pScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            if (m_pElement != null)
            {
                IGeometry pGeometry = m_pElement.Geometry;
                // The checks below are ordered so that a selected corner takes priority: when
                // m_IsVertexSelect is true, a resize starts even if m_IsCanMove were also set.
                if (m_pElement is IRectangleElement || pGeometry is IEnvelope)
                {
                    // These flags come from the preceding OnMouseMove hit test. A press with no
                    // move before it uses whatever mode the last move left behind.
                    if (m_IsVertexSelect == true)
                    {
                        if (button == 1 && m_IsRightButtonDown == false)
                        {
                            IEnvelope pEnvelope = m_pElement.Geometry.Envelope;
                            //创建矩形反馈
                            m_pResEnvelopeFB = new ResizeEnvelopeFeedback();
                            //设置反馈的显示地图属性。Dispaly主要有视图的范围和大小
                            m_pResEnvelopeFB.Display = m_pScreenDisplay;
                            //反馈开始
                            m_pResEnvelopeFB.Start(pEnvelope, pPoint);
                            // OnMouseMove moves the feedback and OnMouseUp applies it; a modal rubber band
                            // here would take the drag from the feedback.

                        }
                    }
                    else if (m_IsCanMove == true)
                    {
                        // Only the left button (1) starts a drag. Other buttons leave both
                        // feedbacks null, so OnMouseUp does nothing.
                        if (button == 1 && m_IsRightButtonDown == false)
                        {
                            //创建移动反馈
                            m_pDisplayFeedback = new MoveEnvelopeFeedbackClass();
                            // The feedback draws on the same screen display the point was
                            // converted with, so the rubber-band outline follows the pointer in
                            // map space.
                            m_pDisplayFeedback.Display = m_pScreenDisplay;
                            IMoveEnvelopeFeedback pMoveFB = (IMoveEnvelopeFeedback)m_pDisplayFeedback;
                            pMoveFB.Start(pGeometry.Envelope, pPoint);
                        }
                    }
                }
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            if (m_pElement == null)
                return;

            IGeometry pGeometry = m_pElement.Geometry;
            IPoint pPoint = m_pScreenDisplay.DisplayTransformation.ToMapPoint(x, y);

            if (pGeometry is IEnvelope || m_pElement is IRectangleElement)
            {
                // While a drag is running with the left button held, the move is passed to the
                // feedback and no hit test is done, so the mode flags and cursor stay fixed for
                // the whole drag.
                if ((m_pResEnvelopeFB!=null) && button == 1 && m_IsVertexSelect)
                {
                    //移动光标到鼠标的坐标
                    m_pResEnvelopeFB.MoveTo(pPoint);
                }
                else if ((m_pDisplayFeedback!=null) && button == 1 && m_IsCanMove)
                {
                    // Moves the whole envelope outline by the pointer's offset from the point
                    // given to Start in OnMouseDown.
                    m_pDisplayFeedback.MoveTo(pPoint);
                }
                else
                {
                    IEnvelope pEnvelope = pGeometry.Envelope;
                    IHitTest pHitTest = pEnvelope as IHitTest;
                    IPointCollection pPointCollection = pGeometry as IPointCollection;
                    // The tolerance is one two-hundredth of the current view width. For example, a
                    // view 2000 map units wide gives 10 units, so the grab zone scales with zoom
                    // and stays about the same size on screen.
                    double dTol = m_pActiveView.Extent.Width / 200;
                    IPoint pHitPoint = new PointClass();
                    double dHitTor = -1;
                    int lngHitPartIndex = -1;
                    int lngHitSegIndex = -1;
                    bool bolRightSide = false;
                    // Only the envelope's vertices (its four corners) are tested. A hit within
                    // dTol switches to resize mode and clears move mode, so the two modes are
                    // exclusive after each test.
                    bool bolHit = pHitTest.HitTest(pPoint, dTol, esriGeometryHitPartType.esriGeometryPartVertex, pHitPoint, ref dHitTor, ref lngHitPartIndex, ref lngHitSegIndex, ref bolRightSide);
                    if (bolHit == true)
                    {
                        // The separate m_IsInTol flag is also cleared here.
                        m_lngSegIndex = lngHitSegIndex;
                        m_IsVertexSelect = true;
                        m_IsCanMove = false;
                        m_IsInTol = false;
                        // The two diagonals get different cursors. Upper-left and lower-right
                        // share one cursor resource, and upper-right and lower-left share the
                        // other. For example, with dTol 10 and the upper-left corner at (100,500),
                        // a pointer at (104,493) lies within 10 on both axes and gets the first
                        // cursor. If neither test passes, the cursor is left unchanged.
                        if ((Math.Abs(pPoint.X - pEnvelope.UpperLeft.X) < dTol && Math.Abs(pPoint.Y - pEnvelope.UpperLeft.Y) < dTol)
                            || (Math.Abs(pPoint.X - pEnvelope.LowerRight.X) < dTol && Math.Abs(pPoint.Y - pEnvelope.LowerRight.Y) < dTol))
                        {
                            m_MouseCursor = MapLayerManagerRes.ReziseLowerRightEvelope.Handle.ToInt32();
                        }
                        else if ((Math.Abs(pPoint.X - pEnvelope.UpperRight.X) < dTol && Math.Abs(pPoint.Y - pEnvelope.UpperRight.Y) < dTol)
                            || (Math.Abs(pPoint.X - pEnvelope.LowerLeft.X) < dTol && Math.Abs(pPoint.Y - pEnvelope.LowerLeft.Y) < dTol))
                        {
                            m_MouseCursor = MapLayerManagerRes.ReziseLowerLeftEvelope.Handle.ToInt32();
                        }
                    }
                    else
                    {
                        // Away from the corners, the pointer's distance to the element geometry
                        // decides between move mode and normal mode.
                        m_IsVertexSelect = false;
                        //当鼠标移动到注记上时，重新设置编辑光标为Move光标。
                        double dDistence = GetDistenceBetweenTwoGeo(pGeometry, pPoint);
                        //考虑到点状时扩大
                        if (dDistence < m_pActiveView.Extent.Width / 200)
                        {


                            // The pointer is on the element or within the tolerance of it, so
                            // pressing here starts a move.
                            m_MouseCursor = MapLayerManagerRes.cui_allMove.Handle.ToInt32();
                            m_IsCanMove = true;
                        }
                        else
                        {
                            // Outside the tolerance both modes are off, so a press does nothing
                            // until the pointer comes back.
                            m_IsCanMove = false;
                            m_MouseCursor = MapLayerManagerRes.wsnormal.Handle.ToInt32();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <remarks>释放鼠标建位置并设置新的值</remarks>
        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            // Converted again because the release position can differ from the last move position.
            IPoint pPoint = m_pScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            if (m_pElement != null)
            {
                IGeometry pGeometry = m_pElement.Geometry;
                if (pGeometry is IEnvelope || m_pElement is IRectangleElement)
                {
                    if (button == 1)
                    {
                        IGeometry pOldGeometry;
                        // A resize feedback is checked before a move feedback. Only one of them is
                        // created by each press.
                        if (m_pResEnvelopeFB != null)
                        {
                            try
                            {
                                //为了每此修改后保证对象完整性，将每次移动后的状态保留
                                pOldGeometry = m_pResEnvelopeFB.Stop();
                                // Stop returns the final envelope, which replaces the element's
                                // geometry. The main view is then zoomed to that envelope and
                                // redrawn.
                                m_pElement.Geometry = pOldGeometry;
                                // This line needs a non-null MainAview. If any step in the try
                                // block throws, the exception is swallowed and m_pResEnvelopeFB is
                                // not cleared, so it is cleared only after every earlier step
                                // succeeds.
                                m_pMainAview.Extent = pOldGeometry.Envelope;
                                m_pMainAview.Refresh();
                                // The graphics phase is refreshed both before and after
                                // UpdateElement, so the old outline is cleared and the element is
                                // redrawn at its new position.
                                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                                m_pGraphicsContainer.UpdateElement(m_pElement);
                                m_pResEnvelopeFB = null;
                                m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                            }
                            catch (Exception)
                            { }
                        }
                        else if (m_pDisplayFeedback != null)
                        {
                            // Unlike the resize branch, this sequence has no try block, so
                            // exceptions reach the caller.
                            IMoveEnvelopeFeedback pMoveFB = m_pDisplayFeedback as IMoveEnvelopeFeedback;
                            pOldGeometry = pMoveFB.Stop();
                            m_pElement.Geometry = pOldGeometry;

                            m_pMainAview.Extent = pOldGeometry.Envelope;
                            m_pMainAview.Refresh();
                            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                            m_pGraphicsContainer.UpdateElement(m_pElement);
                            // Clearing the feedback ends the drag. The next OnMouseMove goes back
                            // to hit testing.
                            m_pDisplayFeedback = null;

                            m_pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算两图形之间的距离
        /// </summary>
        /// <param name="pGeometryOne">图形</param>
        /// <param name="pGeometryOther">图形TO点</param>
        /// <returns>两图形的距离</returns>
        private double GetDistenceBetweenTwoGeo(IGeometry pGeometryOne, IGeometry pGeometryOther)
        {
            // Uses the first geometry's IProximityOperator. ReturnDistance gives the shortest
            // distance to the second geometry, and 0 when they touch or overlap, so a pointer
            // anywhere inside the rectangle counts as on it.
            IProximityOperator pProximityOperator = pGeometryOne as IProximityOperator;
            //按图形At图形的方向求点到线的距离
            double dRetDis = pProximityOperator.ReturnDistance(pGeometryOther);
            return dRetDis;
        }

        /// <summary>
        /// 计算点到面Polygon的距离
        /// </summary>
        /// <param name="pPolygon">几何面</param>
        /// <param name="pPoint">几何点</param>
        /// <returns>点到面的距离</returns>
        public double GetDistanceToBoundary(IPolygon pPolygon, IPoint pPoint)
        {
            // Unlike ReturnDistance, this measures to the polygon's boundary line. A point inside
            // the polygon therefore gets its distance to the nearest edge rather than 0.
            ITopologicalOperator pTopoOpe = pPolygon as ITopologicalOperator;
            //把面转化为线
            IPolyline pPolyline = pTopoOpe.Boundary as IPolyline;
            //接口ICurve是个抽象基类，提供曲线的基本功能
            ICurve pCurveOne = pPolyline as ICurve;
            IPoint pOutPoint=new PointClass();
            double dMin=-1;
            bool bRightSide=false;
            double dDistanceAlong=-1;
            //求出面与点的最小距离
            pCurveOne.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, pPoint, false, pOutPoint, ref dDistanceAlong, ref dMin, ref bRightSide);
            // QueryPointAndDistance is called without segment extension and with asRatio false, so
            // dMin is the absolute distance from the point to the nearest point on the boundary.
            return dMin;
        }

        /// <summary>
        /// 判断两点之间的位置是否在图元要素正确
        /// </summary>
        /// <param name="pPoint">中间点</param>
        /// <param name="Ppoint2">鼠标放下的点</param>
        /// <param name="pActiveView">显示主）</param>
        /// <returns>正确或错误</returns>
        private bool IsNearToFeature(IPoint pPoint, IPoint Ppoint2, IActiveView pActiveView)
        {
            // Uses the same width/200 tolerance as the hit tests. Because TwoPointDistance returns
            // 0 for null, empty or identical points, such input always counts as near.
            if (TwoPointDistance(pPoint, Ppoint2) < (pActiveView.Extent.Width / 200))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 两点距离
        /// </summary>
        /// <param name="InPoint1">点1</param>
        /// <param name="InPoint2">点2</param>
        /// <returns>双精度</returns>
        private double TwoPointDistance(IPoint InPoint1, IPoint InPoint2)
        {
            // Null or empty input gives 0 instead of an exception.
            if(InPoint1==null)
                return 0;
            if(InPoint2==null)
                return 0;
            if (InPoint1.IsEmpty)
                return 0;
            if (InPoint2.IsEmpty)
                return 0;
            // Identical coordinates short-circuit to 0 without building a geometry.
            if (InPoint1.X == InPoint2.X && InPoint1.Y == InPoint2.Y)
                return 0;
            else
            {
                //创建一个线对象
                IPointCollection pPointCollection = new PolylineClass();
                // Missing.Value fills the optional before and after arguments of AddPoint, so each
                // point is added at the end of the line.
                object Missing = System.Reflection.Missing.Value; 
                //将两点添加到线对象中
                pPointCollection.AddPoint(InPoint1, ref Missing, ref Missing);
                // A polyline with just these two vertices has a length equal to the straight-line
                // distance. For example, (0,0) and (3,4) give 5.
                pPointCollection.AddPoint(InPoint2, ref Missing, ref Missing);
                //IPointCollection To IPolyline
                IPolyline pPolyline = (IPolyline)pPointCollection;
                //返回线对象的长度
                return pPolyline.Length;
            }
        }
    }
}
