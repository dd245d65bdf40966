/*
 * Saves and loads collections of preset map symbols, either to an XML file through XmlSerializer
 * or to a database table through SqlClient. A database save turns each symbol into bytes with
 * MapLayerAOUtil.SaveSymbolToBlod and writes it under a five-column key: LibType, category, code,
 * name and real type. If that key already exists, the row is updated; otherwise a new row is
 * inserted. A load reads rows back, rebuilds each symbol from its bytes according to the stored
 * real type, and keeps only the symbols that rebuild. Every method catches exceptions, logs them
 * through EventLoggerFactory, and returns false or the collection gathered so far instead of
 * throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SubSystemManager;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
	public static class XMLSymbolUtil
	{
        /// <summary>
        /// Save and delete always write and match LibType 0, while the loaders filter on a LibType
        /// the caller passes, so symbols saved here come back only when 0 is passed.
        /// </summary>
        public const Int16 CAOSymbolLibType = 0; 

		#region 基于XML文件的行业预制符号管理
		/// <summary>
		/// 保存ArcObjects地图符号信息存储类到XML文件
		/// </summary>
		/// <param name="AOSymbolInfoColl">要保存的符号集合</param>
        public static Boolean SaveXMLAOSymbolInfoCollectToXML(XMLAOSymbolInfoCollection AOSymbolInfoColl, string XMLFileFullName)
		{
			try
			{
				// StreamWriter creates the file or overwrites an existing one; a bad path or a
				// serialization error is logged and reported as false.
				using (StreamWriter xWriter = new StreamWriter(XMLFileFullName))
				{
					XmlSerializer xSerializer = new XmlSerializer(typeof(XMLAOSymbolInfoCollection));
					xSerializer.Serialize(xWriter, AOSymbolInfoColl);       //保存到XML文件

					xWriter.Close();

					return true;
				}
			}
			catch (System.Exception e)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
				return false;
			}
		}
		/// <summary>
		/// 从XML文件读取ArcObjects地图符号信息存储类
		/// </summary>
		/// <param name="FileFullName">XmlFile完整名称，包括路径</param>
		/// <returns></returns>
        public static XMLAOSymbolInfoCollection GetXMLAOSymbolInfoCollectFromXML(string XMLFileFullName)
		{
            // Built before the try so callers always get a non-null collection, which stays empty
            // when the file does not hold a symbol collection or cannot be read.
            XMLAOSymbolInfoCollection xAOSymbolInfoColl = new XMLAOSymbolInfoCollection();
			try
			{
				// The file is opened twice: the XmlReader only serves CanDeserialize, which checks
				// the root element, and the StreamReader feeds Deserialize from the file's start,
				// so the check consumes no input the deserializer needs.
				using (StreamReader xReader = new StreamReader(XMLFileFullName))
				using (System.Xml.XmlReader xMLReader = System.Xml.XmlReader.Create(XMLFileFullName))
				{
					XmlSerializer xSerializer = new XmlSerializer(typeof(XMLAOSymbolInfoCollection));
					
					// A file with some other root element pops up a warning box and returns the
					// empty collection, so this method is meant for interactive use.
					if( xSerializer.CanDeserialize(xMLReader))
					{
                        xAOSymbolInfoColl = (XMLAOSymbolInfoCollection)xSerializer.Deserialize(xReader);
					}
					else
						MessageBox.Show("你可能选择了一个非符号XML文件,加载符号失败!", "行业预制符号管理", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return xAOSymbolInfoColl;
				}
				
			}
			catch (System.Exception e)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return xAOSymbolInfoColl;
			}
		}
		#endregion

		#region 基于数据库的行业预制符号管理
		/// <summary>
		/// 保存符号信息到数据库
		/// </summary>
		/// <param name="AOSymbolInfoColl"></param>
		/// <returns></returns>
        internal static bool SaveXMLAOSymbolInfoCollectToDB(XMLAOSymbolInfoCollection AOSymbolInfoColl)
		{            
			try
			{				
				// The using block closes the connection on every exit path, including an exception
				// thrown partway through the loop.
				using (SqlConnection xConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
				{
					string xLayerEntireName = ZipClassName.GetLayerFullName(EnumLayerName.dtlx_symbolinfo);

					// Only the table name is concatenated into the SQL; every key and value is
					// passed as a typed parameter.
					string xSQLInsertBlob = "INSERT INTO " + xLayerEntireName 
						                  + "(LibType,SymbolCategory,SymbolCode,SymbolName,SymbolRealType,SymbolObject,UpdateTime) "
						                  + "VALUES(@LibType,@SymbolCategory,@SymbolCode,@SymbolName,@SymbolRealType,@SymbolObject,@UpdateTime)";
                    string xSQLUpdateBlob = "UPDATE " + xLayerEntireName 
						                  + " SET SymbolObject=@SymbolObject,UpdateTime=@UpdateTime "
						                  + "WHERE LibType=@LibType AND SymbolCategory=@SymbolCategory "
						                  + "AND SymbolCode=@SymbolCode AND SymbolName=@SymbolName AND SymbolRealType=@SymbolRealType";
					// One command object is reused for every item; its parameters are cleared and
					// rebuilt, and its text reset to the UPDATE, on each pass.
					SqlCommand xComm = new SqlCommand(xSQLUpdateBlob, xConn);
					xConn.Open();

					foreach (XMLAOSymbolInfo xSymbolInfo in AOSymbolInfoColl)
					{
						xComm.Parameters.Clear();
						// The reset is needed because the previous item may have matched no row
						// and left the INSERT text in place.
						xComm.CommandText = xSQLUpdateBlob;

						//参数LibType
						xComm.Parameters.Add("@LibType", System.Data.SqlDbType.SmallInt).Value = CAOSymbolLibType;
						//参数SymbolCategory
						xComm.Parameters.Add("@SymbolCategory", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolCategory;
						//参数SymbolCode
						xComm.Parameters.Add("@SymbolCode", System.Data.SqlDbType.Int).Value = xSymbolInfo.XMLSymbolCode;
						//参数SymbolName
						xComm.Parameters.Add("@SymbolName", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolName;
						//参数SymbolRealType
						xComm.Parameters.Add("@SymbolRealType", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolType;
						//参数符号对象
						xComm.Parameters.Add("@SymbolObject", System.Data.SqlDbType.Image); 
						// A null result is stored as DBNull, so the row is still written, just
						// without symbol bytes.
						Byte[] xSymbolbObjectBlob = MapLayerAOUtil.SaveSymbolToBlod(xSymbolInfo.XMLSymbolObject);
						if( xSymbolbObjectBlob != null)
							xComm.Parameters["@SymbolObject"].Value = xSymbolbObjectBlob;
						else
							xComm.Parameters["@SymbolObject"].Value = DBNull.Value;
						//参数UpdateTime
                        xComm.Parameters.Add("@UpdateTime", SqlDbType.DateTime).Value = xSymbolInfo.UpdateTime;
							
						// The UPDATE runs first and the INSERT only when it matched no row, so an
						// existing symbol keyed by LibType, category, code, name and real type is
						// overwritten rather than duplicated.
						if(xComm.ExecuteNonQuery() == 0)
						{
							// The INSERT reuses all seven parameters already bound for the UPDATE;
							// for example, the first save of a symbol updates 0 rows and inserts,
							// while saving the same key again updates 1 row and skips the insert.
							xComm.CommandText = xSQLInsertBlob;
							xComm.ExecuteNonQuery();
						}
					}
				
					xConn.Close();
                    xComm = null;
					// No transaction wraps the loop, so if an item fails, the earlier items stay
					// written and the method returns false.
					return true;
				}
			}
			catch(System.Exception e)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
				return false;
			}
		}
        /// <summary>
        /// 从数据库删除符号信息
        /// </summary>
        /// <param name="AOSymbolInfoColl"></param>
        /// <returns></returns>
        public static bool DeleteSymbolInfoFromDB(XMLAOSymbolInfoCollection DeletedAOSymbolInfoColl)
        {           
            try
            {
                using (SqlConnection xConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string xLayerEntireName = ZipClassName.GetLayerFullName(EnumLayerName.dtlx_symbolinfo);

                    // Removes every row that matches the same five-column key the save uses; the
                    // affected-row count is ignored, so an item with no stored row is passed over
                    // without error.
                    string xSQLDelete = "DELETE " + xLayerEntireName 
                        + " WHERE LibType=@LibType AND SymbolCategory=@SymbolCategory " 
                        + " AND SymbolCode=@SymbolCode AND SymbolName=@SymbolName AND SymbolRealType=@SymbolRealType";
                    SqlCommand xComm = new SqlCommand(xSQLDelete, xConn);
                    xConn.Open();

                    foreach (XMLAOSymbolInfo xSymbolInfo in DeletedAOSymbolInfoColl)
                    {
                        xComm.Parameters.Clear();

                        //参数LibType
                        xComm.Parameters.Add("@LibType", System.Data.SqlDbType.SmallInt).Value = CAOSymbolLibType;
                        //参数SymbolCategory
                        xComm.Parameters.Add("@SymbolCategory", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolCategory;
                        //参数SymbolCode
                        xComm.Parameters.Add("@SymbolCode", System.Data.SqlDbType.Int).Value = xSymbolInfo.XMLSymbolCode;
                        //参数SymbolName
                        xComm.Parameters.Add("@SymbolName", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolName;
                        //参数SymbolRealType
                        xComm.Parameters.Add("@SymbolRealType", System.Data.SqlDbType.VarChar).Value = xSymbolInfo.XMLSymbolType;

                        xComm.ExecuteNonQuery();
                    }

                    xConn.Close();
                    xComm = null;
                    return true;
                }
            }
            catch (System.Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }
		/// <summary>
		/// 从数据库加载一个符号库信息
		/// </summary>
		/// <returns>符号信息集合</returns>
        internal static XMLAOSymbolInfoCollection LoadXMLAOSymbolInfoCollectFromDB(Int16 SymbolLibType)
		{
            XMLAOSymbolInfoCollection xAOSymbolInfoColl = new XMLAOSymbolInfoCollection();

			try
			{
				using (SqlConnection xConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
				{
					string xLayerEntireName = ZipClassName.GetLayerFullName(EnumLayerName.dtlx_symbolinfo);

                    // SymbolLibType is a number formatted into the SQL text, and the ORDER BY
                    // makes the collection come back sorted by category, name and then real type.
                    string xSQLSelect = "SELECT SymbolCategory,SymbolCode,SymbolName,SymbolRealType,SymbolObject,UpdateTime" 
                                      + " FROM " +xLayerEntireName+ " WHERE LibType=" + SymbolLibType.ToString() + " ORDER BY SymbolCategory,SymbolName,SymbolRealType";
					SqlCommand xComm =  new SqlCommand(xSQLSelect,xConn);
					xConn.Open();
					SqlDataReader xDR = xComm.ExecuteReader();
					while(xDR.Read())
					{
						String xSymbolCategory = xDR.GetString(0);
						// A null SymbolCode becomes -1. The string columns go through GetString,
						// which throws on null; that ends the loop in the catch, which returns the
						// symbols collected before the bad row.
						Int32 xSymbolCode = xDR.IsDBNull(1) ? -1 : xDR.GetInt32(1);
						String xSymbolName = xDR.GetString(2);
						String xSymbolType = xDR.GetString(3);

						// The blob is read by column name with as, so a DBNull value yields null
						// instead of throwing.
						Byte[] xSymbolBytes = xDR["SymbolObject"] as Byte[];
						
						ISymbol xSymbolObject = null;
						// With no bytes, the symbol stays null and the row is dropped by the check
						// below.
						if(xSymbolBytes != null && xSymbolBytes.Length > 0) 
							xSymbolObject = MapLayerAOUtil.LoadSymbolFromBlod(xSymbolBytes, xSymbolType);//根据类型从二进制构建AO地图符号.
						
						XMLAOSymbolInfo xAOSymbolInfo = new XMLAOSymbolInfo(xSymbolCategory,xSymbolName,xSymbolType, xSymbolCode, xSymbolObject);

                        // A null UpdateTime is replaced by the time of loading.
                        DateTime xUpdateTime = DateTime.Now;
                        if(!xDR.IsDBNull(5) ) xUpdateTime=	xDR.GetDateTime(5);
                        xAOSymbolInfo.UpdateTime = xUpdateTime;

                        // Rows whose symbol could not be rebuilt are left out, so every returned
                        // item carries a symbol object.
                        if (xAOSymbolInfo.XMLSymbolObject != null)
                            xAOSymbolInfoColl.Add(xAOSymbolInfo);

                        xSymbolBytes = null;
                        xSymbolObject = null;
                        xAOSymbolInfo = null;
					}

					return xAOSymbolInfoColl;
				}
			}
			catch (System.Exception e)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
				// The collection may be partial here, holding every row read before the exception.
				return xAOSymbolInfoColl;
			}
		}
        /// <summary>
        /// 根据几何类型(通过 SymbolCategory)从数据库加载符号信息
        /// </summary>
        /// <param name="SymbolLibType">符号库类型</param>
        /// <param name="LayerShapeGeoType">几何类型</param>
        /// <returns>符号信息集合</returns>
        internal static XMLAOSymbolInfoCollection LoadXMLAOSymbolInfoCollectFromDB(Int16 SymbolLibType, esriGeometryType LayerShapeGeoType)
        {
            XMLAOSymbolInfoCollection xAOSymbolInfoColl = new XMLAOSymbolInfoCollection();

            try
            {

                // The category to load comes from the layer's geometry type. An empty string means
                // no category applies, and the method returns an empty collection without touching
                // the database.
                string  xSymbolName = MapLayerAOUtil.GetFeatLayerSymbolNameByType(LayerShapeGeoType) ;
                if(xSymbolName == "")
                    return xAOSymbolInfoColl;

                using (SqlConnection xConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string xLayerEntireName = ZipClassName.GetLayerFullName(EnumLayerName.dtlx_symbolinfo);

                    string xSQLSelect = "SELECT SymbolCategory,SymbolCode,SymbolName,SymbolRealType,SymbolObject,UpdateTime"
                                      + " FROM " + xLayerEntireName + " WHERE LibType=" + SymbolLibType.ToString() + " AND SymbolCategory=@SymbolCategory ORDER BY SymbolCategory,SymbolName,SymbolRealType";
                    SqlCommand xComm = new SqlCommand(xSQLSelect, xConn);
                    // A null category passes the empty check above and is sent as an empty string,
                    // which then matches only rows whose category is empty.
                    xComm.Parameters.Add("@SymbolCategory", SqlDbType.VarChar).Value = xSymbolName ?? String.Empty;
                    xConn.Open();
                    SqlDataReader xDR = xComm.ExecuteReader();
                    while (xDR.Read())
                    {
                        String xSymbolCategory = xDR.GetString(0);
                        // Columns get the same handling as in the other overload: a null code
                        // becomes -1, a null string column ends the loop, and rows with no rebuilt
                        // symbol are dropped.
                        Int32 xSymbolCode = xDR.IsDBNull(1) ? -1 : xDR.GetInt32(1);
                        String xSymbolNameTemp = xDR.GetString(2);
                        String xSymbolType = xDR.GetString(3);

                        Byte[] xSymbolBytes = xDR["SymbolObject"] as Byte[];

                        ISymbol xSymbolObject = null;
                        if (xSymbolBytes != null && xSymbolBytes.Length > 0)
                            xSymbolObject = MapLayerAOUtil.LoadSymbolFromBlod(xSymbolBytes, xSymbolType);//根据类型从二进制构建AO地图符号.

                        XMLAOSymbolInfo xAOSymbolInfo = new XMLAOSymbolInfo(xSymbolCategory, xSymbolNameTemp, xSymbolType, xSymbolCode, xSymbolObject);

                        DateTime xUpdateTime = DateTime.Now;
                        if (!xDR.IsDBNull(5)) xUpdateTime = xDR.GetDateTime(5);
                        xAOSymbolInfo.UpdateTime = xUpdateTime;

                        if (xAOSymbolInfo.XMLSymbolObject != null)
                            xAOSymbolInfoColl.Add(xAOSymbolInfo);

                        xSymbolBytes = null;
                        xSymbolObject = null;
                        xAOSymbolInfo = null;
                    }

                    return xAOSymbolInfoColl;
                }
            }
            catch (System.Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                // As in the other overload, the rows read before a failure are still returned.
                return xAOSymbolInfoColl;
            }
        }

		#endregion
	}
}
