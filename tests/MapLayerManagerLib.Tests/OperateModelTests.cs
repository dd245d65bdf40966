using System.Windows.Forms;
using IXVOTEC.MSRP.MapLayerManagerLib;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    public class OperateModelTests
    {
        [Fact]
        public void ToolsJoinAndLeaveAMode()
        {
            OperLibInfo lib = new OperLibInfo();
            foreach (string name in new[] { "ZoomIn", "Pan" })
            {
                ToolInfo tool = new ToolInfo();
                tool.ToolName = name;
                tool.OperID = "-1";
                lib.m_ToolCol.Add(tool);
            }
            Assert.Equal("3", lib.AddToolForModel("3", "zoomin").OperID);
            Assert.Null(lib.AddToolForModel("3", "Measure"));
            Assert.True(lib.DeleteAllToolForModel("3"));
            Assert.Equal("-1", ((ToolInfo)lib.m_ToolCol[0]).OperID);
            Assert.Equal("-1", ((ToolInfo)lib.m_ToolCol[1]).OperID);
        }
    }
}
