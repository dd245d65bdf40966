// Stand-in for the GIS engine (ESRI.ArcGIS.Analyst3D): the 3D symbol types the code makes or tests for; they keep the plain marker/line/fill state.
using System;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Analyst3D
{
    /// <summary>
    /// Empty in this stub, while in ArcObjects IMarker3DSymbol, ISimpleMarker3DSymbol and
    /// ISimpleLine3DSymbol declare members of their own, such as Style and ResolutionQuality on the
    /// simple ones. Code here can only create these types or test for them.
    /// </summary>
    public interface IMarker3DSymbol
    {
    }

    public interface ISimpleMarker3DSymbol
    {
    }

    public interface ICharacterMarker3DSymbol
    {
    }

    public interface ISimpleLine3DSymbol
    {
    }

    public interface ITextureLineSymbol
    {
    }

    public interface ITextureFillSymbol
    {
    }

    /// <summary>
    /// In the ESRI interop assembly, Marker3DSymbol and its siblings are coclass interfaces and the
    /// …Class types are the COM classes. In this stub both are plain classes, and their state comes
    /// only from the marker, line or fill base.
    /// </summary>
    [Serializable]
    public class Marker3DSymbol : MarkerSymbolBase, IMarker3DSymbol
    {
    }

    [Serializable]
    public class Marker3DSymbolClass : Marker3DSymbol
    {
    }

    [Serializable]
    public class SimpleMarker3DSymbol : MarkerSymbolBase, ISimpleMarker3DSymbol
    {
    }

    [Serializable]
    public class SimpleMarker3DSymbolClass : SimpleMarker3DSymbol
    {
    }

    [Serializable]
    public class CharacterMarker3DSymbol : MarkerSymbolBase, ICharacterMarker3DSymbol
    {
    }

    [Serializable]
    public class CharacterMarker3DSymbolClass : CharacterMarker3DSymbol
    {
    }

    [Serializable]
    public class SimpleLine3DSymbol : LineSymbolBase, ISimpleLine3DSymbol
    {
    }

    [Serializable]
    public class SimpleLine3DSymbolClass : SimpleLine3DSymbol
    {
    }

    [Serializable]
    public class TextureLineSymbol : LineSymbolBase, ITextureLineSymbol
    {
    }

    [Serializable]
    public class TextureLineSymbolClass : TextureLineSymbol
    {
    }

    [Serializable]
    public class TextureFillSymbol : FillSymbolBase, ITextureFillSymbol
    {
    }

    [Serializable]
    public class TextureFillSymbolClass : TextureFillSymbol
    {
    }
}
