// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): fields (from the SQL columns' types), rows and features (values read from and written to their SQL table) and cursors over them.
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A field: OBJECTID is the OID field, SHAPE the geometry field, the others take their type from the column's CLR type.</summary>
    public class Field : IField
    {
        private string m_Name;
        private esriFieldType m_Type;
        private int m_Length;
        private Type m_ClrType;

        internal Field(string Name, Type ClrType, int ColumnSize)
        {
            m_Name = Name;
            m_ClrType = ClrType;
            // A real geodatabase field carries its own stored type; this stub recognizes OBJECTID
            // and SHAPE by column name alone and maps every other column from its CLR type, so a
            // differently named OID or geometry column ends up typed by its CLR type.
            if (string.Equals(Name, "OBJECTID", StringComparison.OrdinalIgnoreCase))
                m_Type = esriFieldType.esriFieldTypeOID;
            else if (string.Equals(Name, "SHAPE", StringComparison.OrdinalIgnoreCase))
                m_Type = esriFieldType.esriFieldTypeGeometry;
            else if (ClrType == typeof(short) || ClrType == typeof(bool) || ClrType == typeof(byte))
                m_Type = esriFieldType.esriFieldTypeSmallInteger;
            else if (ClrType == typeof(int) || ClrType == typeof(long))
                m_Type = esriFieldType.esriFieldTypeInteger;
            else if (ClrType == typeof(float))
                m_Type = esriFieldType.esriFieldTypeSingle;
            else if (ClrType == typeof(double) || ClrType == typeof(decimal))
                m_Type = esriFieldType.esriFieldTypeDouble;
            else if (ClrType == typeof(DateTime))
                m_Type = esriFieldType.esriFieldTypeDate;
            else if (ClrType == typeof(byte[]))
                m_Type = esriFieldType.esriFieldTypeBlob;
            else
                m_Type = esriFieldType.esriFieldTypeString;

            if (ColumnSize > 0)
                m_Length = ColumnSize;
            else if (m_Type == esriFieldType.esriFieldTypeSmallInteger)
                m_Length = 2;
            else if (m_Type == esriFieldType.esriFieldTypeDouble || m_Type == esriFieldType.esriFieldTypeDate)
                m_Length = 8;
            else if (m_Type == esriFieldType.esriFieldTypeString)
                m_Length = 255;
            else
                m_Length = 4;
        }

        public string Name { get { return m_Name; } }
        /// <summary>
        /// The alias is always the field name in this stub, whereas ArcObjects returns the alias
        /// stored with the field, which can differ from its name.
        /// </summary>
        public string AliasName { get { return m_Name; } }
        public esriFieldType Type { get { return m_Type; } }
        public int Length { get { return m_Length; } }

        /// <summary>A value converted to the column's type (null, DBNull and "" for a non-text field become DBNull).</summary>
        internal object ToFieldValue(object Value)
        {
            if (Value == null || Value is DBNull)
                return DBNull.Value;
            if (m_ClrType == null || m_ClrType == typeof(object) || m_ClrType.IsInstanceOfType(Value))
                return Value;
            if (m_ClrType != typeof(string) && Value is string && ((string)Value).Trim() == "")
                return DBNull.Value;
            if (m_ClrType == typeof(byte[]))
                return Value;
            return Convert.ChangeType(Value, m_ClrType, CultureInfo.InvariantCulture);
        }
    }

    public class Fields : IFields
    {
        private List<Field> m_Fields = new List<Field>();

        internal void Add(Field pField)
        {
            m_Fields.Add(pField);
        }

        public int FieldCount
        {
            get { return m_Fields.Count; }
        }

        public IField get_Field(int Index)
        {
            return m_Fields[Index];
        }

        internal Field FieldAt(int Index)
        {
            return m_Fields[Index];
        }

        internal string Name(int Index)
        {
            return m_Fields[Index].Name;
        }

        /// <summary>The index of the named field (case-insensitive), or -1.</summary>
        public int FindField(string Name)
        {
            if (Name == null)
                return -1;
            string strName = Name.Trim();
            for (int i = 0; i < m_Fields.Count; i++)
            {
                if (string.Equals(m_Fields[i].Name, strName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public int FindFieldByAliasName(string Name)
        {
            if (Name == null)
                return -1;
            for (int i = 0; i < m_Fields.Count; i++)
            {
                if (string.Equals(m_Fields[i].AliasName, Name.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        internal int OIDIndex
        {
            get { return IndexOfType(esriFieldType.esriFieldTypeOID); }
        }

        internal int ShapeIndex
        {
            get { return IndexOfType(esriFieldType.esriFieldTypeGeometry); }
        }

        private int IndexOfType(esriFieldType Type)
        {
            for (int i = 0; i < m_Fields.Count; i++)
            {
                if (m_Fields[i].Type == Type)
                    return i;
            }
            return -1;
        }
    }

    /// <summary>A row: the values read (or set) per field; Store and Delete write through its table.</summary>
    public class SdeRow : IRow
    {
        private SdeTable m_Table;
        private Fields m_Fields;
        private object[] m_Values;
        private bool[] m_Loaded;
        private int m_OID = -1;
        private bool m_IsNew = false;

        internal SdeRow(SdeTable Table, Fields RowFields)
        {
            m_Table = Table;
            m_Fields = RowFields;
            m_Values = new object[RowFields.FieldCount];
            m_Loaded = new bool[RowFields.FieldCount];
        }

        public int OID
        {
            get { return m_OID; }
        }

        public IFields Fields
        {
            get { return m_Fields; }
        }

        internal bool IsNew
        {
            get { return m_IsNew; }
            set { m_IsNew = value; }
        }

        internal bool IsLoaded(int Index)
        {
            return m_Loaded[Index];
        }

        /// <summary>Makes this a row not yet in the table, with the given OBJECTID.</summary>
        internal void MarkNew(int OID)
        {
            m_OID = OID;
            m_IsNew = true;
            int iOID = m_Fields.OIDIndex;
            if (iOID >= 0)
            {
                m_Values[iOID] = OID;
                m_Loaded[iOID] = true;
            }
        }

        /// <summary>Takes a value as the database gives it (SHAPE as text).</summary>
        internal void LoadValue(int Index, object Value)
        {
            if (Index == m_Fields.ShapeIndex)
            {
                IGeometry pShape = Value as IGeometry;
                if (pShape == null && Value is string)
                    pShape = GeometryText.FromText((string)Value);
                m_Values[Index] = pShape == null ? (object)DBNull.Value : pShape;
            }
            else
            {
                if (Index == m_Fields.OIDIndex && Value != null && !(Value is DBNull))
                    m_OID = Convert.ToInt32(Value);
                m_Values[Index] = Value == null ? DBNull.Value : Value;
            }
            m_Loaded[Index] = true;
        }

        /// <summary>The value to write to the database (SHAPE as text).</summary>
        internal object DatabaseValue(int Index)
        {
            if (Index == m_Fields.ShapeIndex)
            {
                string strText = GeometryText.ToText(m_Values[Index] as IGeometry);
                return strText == null ? (object)DBNull.Value : strText;
            }
            return m_Values[Index] == null ? DBNull.Value : m_Values[Index];
        }

        internal IGeometry ShapeValue()
        {
            int iShape = m_Fields.ShapeIndex;
            return iShape < 0 ? null : m_Values[iShape] as IGeometry;
        }

        public object get_Value(int Index)
        {
            if (Index == m_Fields.OIDIndex && m_OID >= 0)
                return m_OID;
            return m_Values[Index] == null ? DBNull.Value : m_Values[Index];
        }

        /// <summary>Sets a value, converted to the field's type; the OBJECTID field keeps its value.</summary>
        public void set_Value(int Index, object Value)
        {
            if (Index == m_Fields.OIDIndex)
                return;
            if (Index == m_Fields.ShapeIndex)
            {
                if (Value != null && !(Value is DBNull) && !(Value is IGeometry))
                    throw new ArgumentException("The shape field takes a geometry.");
                m_Values[Index] = Value == null ? DBNull.Value : Value;
            }
            else
                m_Values[Index] = m_Fields.FieldAt(Index).ToFieldValue(Value);
            m_Loaded[Index] = true;
        }

        public void Store()
        {
            if (m_Table == null)
                throw new NotSupportedException("This row belongs to no table.");
            m_Table.StoreRow(this);
        }

        public void Delete()
        {
            if (m_Table == null)
                throw new NotSupportedException("This row belongs to no table.");
            m_Table.DeleteRow(this);
        }
    }

    /// <summary>A feature: a row whose SHAPE value is its geometry.</summary>
    public class SdeFeature : SdeRow, IFeature
    {
        internal SdeFeature(SdeTable Table, Fields RowFields)
            : base(Table, RowFields)
        {
        }

        public IGeometry Shape
        {
            get { return ShapeValue(); }
            set
            {
                int iShape = ((Fields)Fields).ShapeIndex;
                if (iShape < 0)
                    throw new InvalidOperationException("The feature class has no SHAPE field.");
                set_Value(iShape, value);
            }
        }

        /// <summary>A copy of the shape (through its text form).</summary>
        public IGeometry ShapeCopy
        {
            get { return GeometryText.FromText(GeometryText.ToText(ShapeValue())); }
        }
    }

    /// <summary>A cursor over rows read at search time.</summary>
    internal class SdeCursor : IFeatureCursor, ICursor
    {
        private List<SdeRow> m_Rows;
        private int m_Index = 0;

        public SdeCursor(List<SdeRow> Rows)
        {
            m_Rows = Rows;
        }

        public IRow NextRow()
        {
            if (m_Index >= m_Rows.Count)
                return null;
            return m_Rows[m_Index++];
        }

        public IFeature NextFeature()
        {
            return NextRow() as IFeature;
        }
    }
}
