/*
 * Holds one coal seam of the current mine as three strings. InitZipName fills them from the coal
 * seam table, and a null argument becomes "".
 */
using System;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 当前煤矿的一个煤层(煤层编码、名称及其要素数据集简称)
    /// </summary>
    public class CoalSeamInfo
    {
        private string m_CoalSeamCode;
        private string m_CoalSeamName;
        private string m_FeatDatasetName;

        public CoalSeamInfo(string CoalSeamCode, string CoalSeamName, string FeatDatasetName)
        {
            // Storing "" instead of null lets callers compare or join these values without null
            // checks.
            m_CoalSeamCode = CoalSeamCode ?? "";
            m_CoalSeamName = CoalSeamName ?? "";
            m_FeatDatasetName = FeatDatasetName ?? "";
        }

        /// <summary>
        /// 煤层编码(两位,如"07")
        /// </summary>
        public string CoalSeamCode
        {
            get { return m_CoalSeamCode; }
        }

        /// <summary>
        /// 煤层名称
        /// </summary>
        public string CoalSeamName
        {
            get { return m_CoalSeamName; }
        }

        /// <summary>
        /// 煤层要素数据集简称(C+区域+集团+煤矿+煤层编码)
        /// </summary>
        public string FeatDatasetName
        {
            get { return m_FeatDatasetName; }
        }
    }
}
