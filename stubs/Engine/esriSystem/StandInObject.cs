// Stand-in for the GIS engine (ESRI.ArcGIS.esriSystem): IClone and IPersistStream, and the shared base of every stateful stand-in class.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Copies an object (IClone).</summary>
    public interface IClone
    {
        IClone Clone();
    }

    /// <summary>Saves an object's state into a stream and loads it back.</summary>
    public interface IPersistStream
    {
        void Save(IStream pStm, int fClearDirty);
        void Load(IStream pStm);
    }

    /// <summary>
    /// Base of the stand-in classes that keep state: Clone is a deep copy (a BinaryFormatter round trip),
    /// Save writes the object's state into an XMLStream, Load reads it back into this object.
    /// Derived classes keep their state in plain fields and are [Serializable].
    /// </summary>
    [Serializable]
    public abstract class StandInObject : IClone, IPersistStream
    {
        public virtual IClone Clone()
        {
            return (IClone)FromBytes(ToBytes(this));
        }

        public virtual void Save(IStream pStm, int fClearDirty)
        {
            XMLStream pXMLStream = pStm as XMLStream;
            if (pXMLStream == null)
                throw new ArgumentException("The stream is not an XMLStream.");
            pXMLStream.WriteBlock(ToBytes(this));
        }

        public virtual void Load(IStream pStm)
        {
            XMLStream pXMLStream = pStm as XMLStream;
            if (pXMLStream == null)
                throw new ArgumentException("The stream is not an XMLStream.");
            object pLoaded = FromBytes(pXMLStream.ReadBlock());
            // X and XClass (XClass : X, no fields of its own) take each other's state.
            Type pCommonType = GetType().IsInstanceOfType(pLoaded) ? GetType() : (pLoaded != null && pLoaded.GetType().IsInstanceOfType(this) ? pLoaded.GetType() : null);
            if (pCommonType == null)
                throw new InvalidOperationException("The stream holds a " + (pLoaded == null ? "null" : pLoaded.GetType().Name) + ", not a " + GetType().Name + ".");
            CopyFields(pLoaded, this, pCommonType);
        }

        /// <summary>Copies every instance field that pType declares, walking its base types, from pSource to pTarget.</summary>
        protected static void CopyFields(object pSource, object pTarget, Type pType)
        {
            for (Type t = pType; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized)
                        continue;
                    f.SetValue(pTarget, f.GetValue(pSource));
                }
            }
        }

        internal static byte[] ToBytes(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        internal static object FromBytes(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}
