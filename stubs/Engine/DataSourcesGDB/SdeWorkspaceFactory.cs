// Stand-in for the GIS engine (ESRI.ArcGIS.DataSourcesGDB): SdeWorkspaceFactoryClass, which opens the workspace kept in the project's SQL Server database.
using System;
using System.Data.SqlClient;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class SdeWorkspaceFactoryClass : IWorkspaceFactory
    {
        /// <summary>
        /// Connects to SERVER on the port given by INSTANCE ("sde:sqlserver:host,port" or a number) or PORT,
        /// database DATABASE, login USER/PASSWORD, and checks that the catalog table can be read.
        /// </summary>
        public IWorkspace Open(IPropertySet ConnectionProperties, int hWnd)
        {
            string strServer = PropertyText(ConnectionProperties, "SERVER");
            string strInstance = PropertyText(ConnectionProperties, "INSTANCE");
            string strPort = PropertyText(ConnectionProperties, "PORT");
            int iPort;
            if (strInstance.Contains(","))
                strPort = strInstance.Substring(strInstance.LastIndexOf(',') + 1).Trim();
            else if (!int.TryParse(strPort, out iPort) && int.TryParse(strInstance, out iPort))
                strPort = strInstance;
            if (!int.TryParse(strPort, out iPort))
                iPort = 1433;
            if (strServer == "")
                strServer = "127.0.0.1";

            SqlConnectionStringBuilder pBuilder = new SqlConnectionStringBuilder();
            pBuilder.DataSource = strServer + "," + iPort;
            pBuilder.InitialCatalog = PropertyText(ConnectionProperties, "DATABASE");
            pBuilder.UserID = PropertyText(ConnectionProperties, "USER");
            pBuilder.Password = PropertyText(ConnectionProperties, "PASSWORD");

            SdeWorkspace pWorkspace = new SdeWorkspace(pBuilder.ConnectionString, PropertyText(ConnectionProperties, "VERSION"));
            pWorkspace.ReadCatalog();
            return pWorkspace;
        }

        private static string PropertyText(IPropertySet ConnectionProperties, string Name)
        {
            object objValue = ConnectionProperties.GetProperty(Name);
            return objValue == null ? "" : Convert.ToString(objValue).Trim();
        }
    }
}
