using System;
using System.Drawing;
using System.Windows.Forms;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 符号预览绘制(MapLayerAOUtil的一部分)
    /// </summary>
    public partial class MapLayerAOUtil
    {
        /// <summary>
        /// 将符号绘制到给定大小的位图上
        /// </summary>
        /// <param name="Width">位图宽度</param>
        /// <param name="Height">位图高度</param>
        /// <param name="pSymbol">符号</param>
        /// <param name="lGap">四周留出的间距</param>
        /// <returns>绘有符号的位图</returns>
        public static Bitmap DrawToDC(int Width, int Height, ISymbol pSymbol, int lGap)
        {
            Bitmap pBitmap = new Bitmap(Width, Height);
            using (Graphics pGraphics = Graphics.FromImage(pBitmap))
            {
                IntPtr hDC = pGraphics.GetHdc();
                try
                {
                    // The drawing area is the bitmap's pixel rectangle less the gap on each side;
                    // the transformation maps it one to one onto those pixels.
                    IEnvelope pEnvelope = new EnvelopeClass();
                    pEnvelope.PutCoords(lGap, lGap, Width - lGap, Height - lGap);
                    IDisplayTransformation pDisplayTransformation = new DisplayTransformationClass();
                    pDisplayTransformation.VisibleBounds = pEnvelope;

                    pSymbol.SetupDC(unchecked((int)hDC.ToInt64()), pDisplayTransformation);
                    pSymbol.Draw(CreateSymShape(pSymbol, pEnvelope));
                    pSymbol.ResetDC();
                }
                finally
                {
                    pGraphics.ReleaseHdc(hDC);
                }
            }
            return pBitmap;
        }

        /// <summary>
        /// 将线符号绘制在图片框中
        /// </summary>
        public static void DrawSymbolToPic(PictureBox picBox, ILineSymbol pLineSymbol)
        {
            DrawSymbolToPic(picBox, (ISymbol)pLineSymbol);
        }
    }
}
