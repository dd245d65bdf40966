#pragma warning disable 1591

namespace IXVOTEC.MSRP.MapLayerManagerLib {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MapLayerManagerRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MapLayerManagerRes() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes", typeof(MapLayerManagerRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   替代当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap angle1 {
            get {
                object obj = ResourceManager.GetObject("angle1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap angle2 {
            get {
                object obj = ResourceManager.GetObject("angle2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Cancel {
            get {
                object obj = ResourceManager.GetObject("Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon cui_allMove {
            get {
                object obj = ResourceManager.GetObject("cui_allMove", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap DimensionLayer {
            get {
                object obj = ResourceManager.GetObject("DimensionLayer", resourceCulture);
                ((System.Drawing.Bitmap)(obj)).MakeTransparent(System.Drawing.SystemColors.Control);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon GroupRoot {
            get {
                object obj = ResourceManager.GetObject("GroupRoot", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap h {
            get {
                object obj = ResourceManager.GetObject("h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap hs {
            get {
                object obj = ResourceManager.GetObject("hs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap imgLinePlaceMent {
            get {
                object obj = ResourceManager.GetObject("imgLinePlaceMent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ImportXML {
            get {
                object obj = ResourceManager.GetObject("ImportXML", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon moveico {
            get {
                object obj = ResourceManager.GetObject("moveico", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon newico {
            get {
                object obj = ResourceManager.GetObject("newico", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PointLayer {
            get {
                object obj = ResourceManager.GetObject("PointLayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PolygonLayer {
            get {
                object obj = ResourceManager.GetObject("PolygonLayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PolylineLayer {
            get {
                object obj = ResourceManager.GetObject("PolylineLayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PrintPreview {
            get {
                object obj = ResourceManager.GetObject("PrintPreview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PrintSetup {
            get {
                object obj = ResourceManager.GetObject("PrintSetup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon ReziseLowerLeftEvelope {
            get {
                object obj = ResourceManager.GetObject("ReziseLowerLeftEvelope", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon ReziseLowerRightEvelope {
            get {
                object obj = ResourceManager.GetObject("ReziseLowerRightEvelope", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap s {
            get {
                object obj = ResourceManager.GetObject("s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap saveHS {
            get {
                object obj = ResourceManager.GetObject("saveHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon SingleUser {
            get {
                object obj = ResourceManager.GetObject("SingleUser", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon UserGroupImage {
            get {
                object obj = ResourceManager.GetObject("UserGroupImage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon wsnormal {
            get {
                object obj = ResourceManager.GetObject("wsnormal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 上页32 {
            get {
                object obj = ResourceManager.GetObject("上页32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 下页32 {
            get {
                object obj = ResourceManager.GetObject("下页32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 减32 {
            get {
                object obj = ResourceManager.GetObject("减32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 删除 {
            get {
                object obj = ResourceManager.GetObject("删除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 另存为 {
            get {
                object obj = ResourceManager.GetObject("另存为", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 向上 {
            get {
                object obj = ResourceManager.GetObject("向上", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 向下 {
            get {
                object obj = ResourceManager.GetObject("向下", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 增加 {
            get {
                object obj = ResourceManager.GetObject("增加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 大图标显示 {
            get {
                object obj = ResourceManager.GetObject("大图标显示", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 小图标 {
            get {
                object obj = ResourceManager.GetObject("小图标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 浮动窗体下 {
            get {
                object obj = ResourceManager.GetObject("浮动窗体下", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 浮动窗体下1 {
            get {
                object obj = ResourceManager.GetObject("浮动窗体下1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 浮动窗体左 {
            get {
                object obj = ResourceManager.GetObject("浮动窗体左", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 浮动窗体左1 {
            get {
                object obj = ResourceManager.GetObject("浮动窗体左1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 添加 {
            get {
                object obj = ResourceManager.GetObject("添加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 添加24 {
            get {
                object obj = ResourceManager.GetObject("添加24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 添加32 {
            get {
                object obj = ResourceManager.GetObject("添加32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 详细信息 {
            get {
                object obj = ResourceManager.GetObject("详细信息", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
