namespace IXVOTEC.MSRP.SubSystemManager { class _P{} }
namespace IXVOTEC.MSRP.SystemConfig { class _P{} }
namespace IXVOTEC.MSRP.ZipName { class _P{} }
namespace IXVOTEC.MSRP.MetadataLib { class _P{} }
namespace IXVOTEC.MSRP.BaseCommandAndTool { class _P{} }
namespace IXVOTEC.MSRP.Config { class _P{} }
