// Stand-in for the GIS engine (ESRI.ArcGIS.esriSystem): IPropertySet/PropertySetClass, IArray/ArrayClass and ITrackCancel.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Named values (connection properties).</summary>
    public interface IPropertySet
    {
        void SetProperty(string Name, object Value);
        object GetProperty(string Name);
    }

    [Serializable]
    public class PropertySetClass : StandInObject, IPropertySet
    {
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public void SetProperty(string Name, object Value)
        {
            m_Properties[Name] = Value;
        }

        public object GetProperty(string Name)
        {
            object Value;
            return m_Properties.TryGetValue(Name, out Value) ? Value : null;
        }
    }

    /// <summary>A list of objects.</summary>
    public interface IArray
    {
        void Add(object unk);
        object get_Element(int index);
    }

    public class ArrayClass : IArray
    {
        private List<object> m_Items = new List<object>();

        public void Add(object unk)
        {
            m_Items.Add(unk);
        }

        public object get_Element(int index)
        {
            return m_Items[index];
        }
    }

    /// <summary>Lets a long drawing be cancelled (the callers pass null).</summary>
    public interface ITrackCancel
    {
    }
}
