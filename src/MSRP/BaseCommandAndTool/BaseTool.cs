/*
 * Serves as the base for map tools that a map control drives through ITool. OnCreate takes the
 * active view from the hook and then calls CreateMore, so a derived tool can set itself up once
 * the view is known. The mouse handlers do nothing by default, Cursor returns 0 and Deactivate
 * always allows the switch. A derived tool overrides only the events it handles.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.MapControl;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.BaseCommandAndTool
{
    /// <summary>
    /// 地图工具基类:由OnCreate给定的地图控件得到活动视图,地图控件把鼠标事件交给当前工具
    /// </summary>
    public abstract class BaseTool : ITool
    {
        /// <summary>
        /// 工具所在地图控件的活动视图(由OnCreate设置)
        /// </summary>
        protected IActiveView m_pActiveView = null;

        #region BaseCommand 成员
        /// <summary>
        /// 命令编号
        /// </summary>
        public abstract int CmdIndex { get; }

        /// <summary>
        /// 工具栏图标
        /// </summary>
        public abstract Bitmap GetBitmap { get; }

        /// <summary>
        /// 命令类名
        /// </summary>
        public abstract string ClassName { get; }

        /// <summary>
        /// 命令标题
        /// </summary>
        public abstract string Caption { get; }

        /// <summary>
        /// 创建工具:hook为地图控件(或其活动视图),设置活动视图后调用CreateMore
        /// </summary>
        /// <param name="hook">地图控件</param>
        public virtual void OnCreate(object hook)
        {
            // Only an AxMapControl hook sets the view. Any other object, or null, leaves
            // m_pActiveView as it was (null on a first call), so derived code must allow for a
            // null view.
            AxMapControl pMapControl = hook as AxMapControl;
            if (pMapControl != null)
                m_pActiveView = pMapControl.ActiveView;
            // CreateMore runs whether or not a view was found.
            CreateMore();
        }

        /// <summary>
        /// 派生类在活动视图设置后进行的初始化
        /// </summary>
        public virtual void CreateMore()
        {
        }
        #endregion

        #region ITool 成员
        /// <summary>
        /// 鼠标光标句柄
        /// </summary>
        public virtual int Cursor
        {
            get { return 0; }
        }

        /// <summary>
        /// The three mouse handlers are empty, so a tool that ignores an event need not override
        /// it.
        /// </summary>
        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        /// <summary>
        /// 工具停用,返回true表示允许停用
        /// </summary>
        public virtual bool Deactivate()
        {
            return true;
        }
        #endregion
    }
}
