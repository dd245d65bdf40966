// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): feature renderers (simple, unique value, class breaks, bivariate, chart, dot density, proportional symbol, scale dependent) and the chart symbols; each keeps the values set on it, clones and persists through StandInObject.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Any feature renderer.</summary>
    public interface IFeatureRenderer
    {
    }

    /// <summary>
    /// ISimpleRenderer here has only Symbol; the engine's interface also has Label and Description.
    /// </summary>
    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
    }

    public interface IUniqueValueRenderer
    {
        int FieldCount { get; set; }
        string get_Field(int index);
        void set_Field(int index, string Field);
        void set_FieldType(int index, bool isString);
        ISymbol DefaultSymbol { get; set; }
        string DefaultLabel { get; set; }
        bool UseDefaultSymbol { get; set; }
        string ColorScheme { get; set; }
        int ValueCount { get; }
        string get_Value(int index);
        void set_Value(int index, string Value);
        ISymbol get_Symbol(string Value);
        void set_Symbol(string Value, ISymbol Symbol);
        string get_Label(string Value);
        void set_Label(string Value, string Label);
        /// <summary>
        /// Heading is ignored in this stub and the label starts as the value itself; the engine
        /// uses the heading to group the value in the legend.
        /// </summary>
        void AddValue(string Value, string Heading, ISymbol Symbol);
        void RemoveValue(string Value);
        void RemoveAllValues();
    }

    /// <summary>
    /// This and the renderer interfaces below have no members in this stub. The engine's versions
    /// define fields, breaks, symbols and labels; its IClassBreaksRenderer, for example, has Field,
    /// BreakCount and per-break Symbol and Label. The engine's IFeatureRenderer also declares the
    /// drawing methods.
    /// </summary>
    public interface IClassBreaksRenderer
    {
    }

    public interface IBivariateRenderer
    {
    }

    public interface IChartRenderer
    {
    }

    public interface IDotDensityRenderer
    {
    }

    public interface IProportionalSymbolRenderer
    {
    }

    public interface IScaleDependentRenderer
    {
    }

    [Serializable]
    public class SimpleRendererClass : StandInObject, IFeatureRenderer, ISimpleRenderer
    {
        private ISymbol m_Symbol;

        public ISymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }
    }

    [Serializable]
    public class UniqueValueRendererClass : StandInObject, IFeatureRenderer, IUniqueValueRenderer
    {
        [Serializable]
        private class ValueEntry
        {
            public string Value;
            public string Label;
            public ISymbol Symbol;
        }

        private List<string> m_Fields = new List<string>();
        private List<bool> m_FieldIsString = new List<bool>();
        private List<ValueEntry> m_Values = new List<ValueEntry>();
        private ISymbol m_DefaultSymbol;
        private string m_DefaultLabel = "<all other values>";
        private bool m_UseDefaultSymbol = true;
        private string m_ColorScheme = "";

        public int FieldCount
        {
            get { return m_Fields.Count; }
            set
            {
                while (m_Fields.Count < value) { m_Fields.Add(""); m_FieldIsString.Add(true); }
                while (m_Fields.Count > value) { m_Fields.RemoveAt(m_Fields.Count - 1); m_FieldIsString.RemoveAt(m_FieldIsString.Count - 1); }
            }
        }

        public string get_Field(int index)
        {
            return m_Fields[index];
        }

        public void set_Field(int index, string Field)
        {
            if (index >= m_Fields.Count)
                FieldCount = index + 1;
            m_Fields[index] = Field;
        }

        public void set_FieldType(int index, bool isString)
        {
            if (index >= m_Fields.Count)
                FieldCount = index + 1;
            m_FieldIsString[index] = isString;
        }

        public ISymbol DefaultSymbol
        {
            get { return m_DefaultSymbol; }
            set { m_DefaultSymbol = value; }
        }

        public string DefaultLabel
        {
            get { return m_DefaultLabel; }
            set { m_DefaultLabel = value; }
        }

        public bool UseDefaultSymbol
        {
            get { return m_UseDefaultSymbol; }
            set { m_UseDefaultSymbol = value; }
        }

        public string ColorScheme
        {
            get { return m_ColorScheme; }
            set { m_ColorScheme = value; }
        }

        public int ValueCount
        {
            get { return m_Values.Count; }
        }

        public string get_Value(int index)
        {
            return m_Values[index].Value;
        }

        /// <summary>Renames the value at the index; its symbol and label stay with it.</summary>
        public void set_Value(int index, string Value)
        {
            m_Values[index].Value = Value;
        }

        /// <summary>The value's symbol; a value the renderer does not hold gets the default symbol.</summary>
        public ISymbol get_Symbol(string Value)
        {
            ValueEntry pEntry = FindEntry(Value);
            return pEntry != null ? pEntry.Symbol : m_DefaultSymbol;
        }

        public void set_Symbol(string Value, ISymbol Symbol)
        {
            ValueEntry pEntry = FindEntry(Value);
            if (pEntry != null)
                pEntry.Symbol = Symbol;
        }

        public string get_Label(string Value)
        {
            ValueEntry pEntry = FindEntry(Value);
            return pEntry != null ? pEntry.Label : "";
        }

        public void set_Label(string Value, string Label)
        {
            ValueEntry pEntry = FindEntry(Value);
            if (pEntry != null)
                pEntry.Label = Label;
        }

        public void AddValue(string Value, string Heading, ISymbol Symbol)
        {
            ValueEntry pEntry = FindEntry(Value);
            if (pEntry == null)
            {
                pEntry = new ValueEntry();
                pEntry.Value = Value;
                pEntry.Label = Value;
                m_Values.Add(pEntry);
            }
            pEntry.Symbol = Symbol;
        }

        public void RemoveValue(string Value)
        {
            ValueEntry pEntry = FindEntry(Value);
            if (pEntry != null)
                m_Values.Remove(pEntry);
        }

        public void RemoveAllValues()
        {
            m_Values.Clear();
        }

        private ValueEntry FindEntry(string Value)
        {
            foreach (ValueEntry pEntry in m_Values)
            {
                if (pEntry.Value == Value)
                    return pEntry;
            }
            return null;
        }
    }

    [Serializable]
    public class ClassBreaksRendererClass : StandInObject, IFeatureRenderer, IClassBreaksRenderer
    {
    }

    [Serializable]
    public class BiUniqueValueRendererClass : StandInObject, IFeatureRenderer, IBivariateRenderer
    {
    }

    [Serializable]
    public class ChartRendererClass : StandInObject, IFeatureRenderer, IChartRenderer
    {
    }

    [Serializable]
    public class DotDensityRendererClass : StandInObject, IFeatureRenderer, IDotDensityRenderer
    {
    }

    [Serializable]
    public class ProportionalSymbolRendererClass : StandInObject, IFeatureRenderer, IProportionalSymbolRenderer
    {
    }

    [Serializable]
    public class ScaleDependentRendererClass : StandInObject, IFeatureRenderer, IScaleDependentRenderer
    {
    }
}
