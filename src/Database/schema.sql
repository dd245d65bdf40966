-- MSRP database: the tables, the view and the stored procedure the map-layer library uses, and the
-- catalog of the geodatabase stand-in. The code names every object as MSRP.SDE.<name> (database.owner.name,
-- built by ZipClassName); here each is declared by its plain name. Several EnumLayerName members name the
-- same table (see ZipClassName's table list).

-- ===================== Users, groups, departments, regions =====================

-- DepartmentLoginInfo = 系统结构_系统基本信息_用户信息表: one row per login
CREATE TABLE DepartmentLoginInfo (
    LoginID nvarchar(50) NOT NULL PRIMARY KEY,
    LoginName nvarchar(50) NOT NULL,
    GroupID nvarchar(20) NOT NULL,
    EmployeeCode nvarchar(50) NULL,
    Name nvarchar(50) NOT NULL,
    EMail nvarchar(100) NULL,
    Telephone nvarchar(50) NULL,
    IsUse smallint NULL,
    DeptCode nvarchar(20) NOT NULL,
    RegistDate datetime NOT NULL,
    UseToDate datetime NOT NULL
);

-- PowerGroupInfo = UserPowerGroup = 系统结构_系统基本信息_用户组信息表: user (power) groups
CREATE TABLE PowerGroupInfo (
    GroupID nvarchar(20) NOT NULL PRIMARY KEY,
    GroupName nvarchar(50) NOT NULL,
    GroupAdmin nvarchar(50) NULL
);

-- DepartmentInfo = 系统结构_系统基本信息_部门信息表: codes group(2) + department(2), or group(2) + mine(2) + department(2)
CREATE TABLE DepartmentInfo (
    DeptCode nvarchar(20) NOT NULL PRIMARY KEY,
    DeptName nvarchar(100) NOT NULL,
    DeptAdminID nvarchar(50) NULL,
    Leader nvarchar(50) NULL
);

-- region of each group (RegionCode: 6 digits)
CREATE TABLE RegionDept (
    GroupCode nvarchar(10) NOT NULL PRIMARY KEY,
    RegionCode nvarchar(10) NOT NULL
);

CREATE TABLE N25006_GroupTable (
    GroupCode nvarchar(10) NOT NULL PRIMARY KEY,
    ShortName nvarchar(50) NOT NULL
);

CREATE TABLE N25012_MineTable (
    GroupCode nvarchar(10) NOT NULL,
    MineCode nvarchar(10) NOT NULL,
    MineName nvarchar(50) NOT NULL,
    PRIMARY KEY (GroupCode, MineCode)
);

-- coal seams of each mine; FeatureDsName is the seam's feature dataset (short name)
CREATE TABLE CoalSeamInfo (
    RegionCode nvarchar(10) NOT NULL,
    GroupCode nvarchar(10) NOT NULL,
    MineCode nvarchar(10) NOT NULL,
    CoalSeamCode nvarchar(2) NOT NULL,
    CoalSeamName nvarchar(50) NOT NULL,
    FeatureDsName nvarchar(64) NOT NULL,
    PRIMARY KEY (RegionCode, GroupCode, MineCode, CoalSeamCode)
);

CREATE TABLE SubSystemInfo (
    SubSystemID smallint NOT NULL PRIMARY KEY,
    SubSystemName nvarchar(50) NOT NULL,
    NeedFeatureLayer bit NULL,
    NeedRasterLayer bit NULL,
    NeedLayerVisibleControl bit NULL
);

-- ===================== Layers and layer settings =====================

-- MapLayerBaseInfo = MapBaseLayerInfo = Layer_Layer: the base layer list, the same for every mine
-- (no RegionCode, ModelID or LayerVisible column: queries joining it name those unqualified)
CREATE TABLE MapLayerBaseInfo (
    LayerCustomName nvarchar(64) NOT NULL,
    IsPublic bit NOT NULL,
    LayerChName nvarchar(64) NOT NULL,
    LayerType int NOT NULL,
    FeatureType int NULL,
    DefaultOrder smallint NULL,
    PrefabSymbolName nvarchar(100) NULL,
    ShowUIControl bit NULL,
    PRIMARY KEY (LayerCustomName, IsPublic)
);

-- DefaultUserLayerSetting = Layer_SysLayerInit = StaticLayerInfo: default settings of each base layer
-- (written by MapLayerDBUtil.SaveAllLayerInfoInitSettingToSde; renderer and label blobs made by the code)
CREATE TABLE DefaultUserLayerSetting (
    LayerCustomName nvarchar(64) NOT NULL,
    IsPublic bit NULL,
    DefaultLayerShowOrder smallint NULL,
    DefaultLayerMaxShowScale decimal(18, 4) NULL,
    DefaultLayerMinShowScale decimal(18, 4) NULL,
    DefaultShowNavigate bit NULL,
    DefaultLayerRendererType smallint NULL,
    DefaultLayerRenderer image NULL,
    DefaultLayerLabelProp image NULL,
    DefaultLayerTransparency int NULL
);

-- UserLayerInfo = Layer_UserNoExportLayer = LayerInfo = LayerInfoSetting = UserLayerPermissionInfo:
-- the layers of each mine. LayerEnName is the feature class short name (upper case), DataSetName its
-- feature dataset short name, CoalSeamCode '00' for the public dataset.
CREATE TABLE UserLayerInfo (
    LayerID int NOT NULL PRIMARY KEY,
    LayerEnName nvarchar(64) NOT NULL,
    LayerChName nvarchar(64) NULL,
    LayerCustomName nvarchar(64) NOT NULL,
    LayerType int NOT NULL,
    FeatureType int NULL,
    IsPublic bit NOT NULL,
    ShowUIControl bit NULL,
    DefaultFilter nvarchar(255) NULL,
    DataSetName nvarchar(64) NOT NULL,
    CoalSeamCode nvarchar(2) NOT NULL,
    RegionCode nvarchar(10) NOT NULL,
    GroupCode nvarchar(10) NOT NULL,
    MineCode nvarchar(10) NOT NULL
);

-- UserLayerInfoEx = sdeLayerUSERLAYERINFO: each mine layer with its default settings
CREATE VIEW UserLayerInfoEx AS
SELECT A.LayerID, A.LayerEnName, A.LayerChName, A.LayerCustomName, A.LayerType, A.FeatureType, A.IsPublic,
    A.ShowUIControl, A.DefaultFilter, A.DataSetName, A.CoalSeamCode, A.RegionCode, A.GroupCode, A.MineCode,
    B.DefaultLayerShowOrder AS LayerShowOrder, B.DefaultLayerMaxShowScale AS LayerMaxShowScale,
    B.DefaultLayerMinShowScale AS LayerMinShowScale, B.DefaultShowNavigate AS ShowNavigate,
    B.DefaultLayerRendererType AS LayerRendererType, B.DefaultLayerRenderer AS LayerRenderer,
    B.DefaultLayerLabelProp AS LayerLabelProp, B.DefaultLayerTransparency AS LayerTransparency,
    B.DefaultLayerTransparency AS DefaultLayerTransparency
FROM UserLayerInfo A, DefaultUserLayerSetting B
WHERE A.LayerCustomName = B.LayerCustomName AND A.IsPublic = B.IsPublic;

-- UserLayerShowSetting = UserLayerSetting = Layer_UserLayer = sdeLayerUserLayerInfo = UserLayerLabelInfo:
-- each user's settings of each layer (made from the defaults by MapLayerDBUtil.SaveUserLayerSettingFromDefault)
CREATE TABLE UserLayerShowSetting (
    UserID nvarchar(50) NOT NULL,
    LayerID int NOT NULL,
    LayerShowOrder smallint NOT NULL,
    LayerMaxShowScale decimal(18, 4) NULL,
    LayerMinShowScale decimal(18, 4) NULL,
    LayerTransparency int NULL,
    ShowNavigate bit NULL,
    LayerRendererType smallint NULL,
    LayerRenderer image NULL,
    LayerLabelProp image NULL,
    PRIMARY KEY (UserID, LayerID)
);

-- field aliases and types (esriFieldType) of each layer of each mine
CREATE TABLE MapLayerFieldInfo (
    RegionCode nvarchar(10) NOT NULL,
    GroupCode nvarchar(10) NOT NULL,
    MineCode nvarchar(10) NOT NULL,
    LayerCustomName nvarchar(64) NOT NULL,
    LayerType int NOT NULL,
    IsPublic bit NOT NULL,
    LayerEnName nvarchar(64) NOT NULL,
    FieldName nvarchar(64) NOT NULL,
    AliasName nvarchar(64) NOT NULL,
    FieldType int NOT NULL,
    PRIMARY KEY (LayerEnName, FieldName)
);

-- the prefab symbol library (LibType 0); SymbolObject holds the symbol's persisted bytes
CREATE TABLE dtlx_symbolinfo (
    LibType smallint NOT NULL,
    SymbolCategory nvarchar(50) NOT NULL,
    SymbolCode int NULL,
    SymbolName nvarchar(100) NOT NULL,
    SymbolRealType nvarchar(100) NOT NULL,
    SymbolObject image NULL,
    UpdateTime datetime NULL
);

-- ColumnTypeDictionary = ZipLayerName: code lists of coded fields. TypeName = field name, ClassCode = the
-- stored code, ClassName = its display name, TableEnum = the layer custom names it applies to,
-- CombinExp = the where clause of the code.
CREATE TABLE ColumnTypeDictionary (
    TypeName nvarchar(64) NOT NULL,
    TypeAlias nvarchar(64) NULL,
    ClassName nvarchar(64) NULL,
    ClassCode smallint NULL,
    TableEnum nvarchar(255) NULL,
    CodeEnum nvarchar(64) NULL,
    ClassMark nvarchar(64) NULL,
    ClassImage image NULL,
    CombinExp nvarchar(255) NULL
);

-- longitude/latitude grids of each user (colours are Color.ToArgb values)
CREATE TABLE GridSetInfo (
    LoginID nvarchar(50) NOT NULL,
    GridName nvarchar(50) NOT NULL,
    GridColor int NULL,
    labColor int NULL,
    MapColor int NULL,
    x float NULL,
    y float NULL,
    IsDisLabel smallint NULL,
    IsUsed int NULL,
    DisFeatureMin float NULL,
    DisFeatureMax float NULL,
    DisLabelMin float NULL,
    DisLabelMax float NULL,
    PRIMARY KEY (LoginID, GridName)
);

-- ===================== Operating modes and tools =====================

-- OperateModelDefine = 系统结构_系统基本信息_用户操作模式信息表 (mode IDs are made by the code)
CREATE TABLE OperateModelDefine (
    MODELID smallint NOT NULL PRIMARY KEY,
    MODELNAME nvarchar(50) NOT NULL
);

-- OperateModelFuncItem = 系统结构_系统基本信息_操作模式的功能项信息表 = SubSystemMenuModelInfo: the tools of each mode
CREATE TABLE OperateModelFuncItem (
    MODELID smallint NOT NULL,
    MENUID nvarchar(10) NOT NULL,
    PRIMARY KEY (MODELID, MENUID)
);

-- ExtendToolInfo = 系统结构_系统基本信息_工具命令类名表
CREATE TABLE ExtendToolInfo (
    ClassID nvarchar(10) NOT NULL PRIMARY KEY,
    ClassName nvarchar(100) NULL,
    CmdCaption nvarchar(100) NULL,
    LibID nvarchar(10) NULL
);

-- ExtendLibInfo = 系统结构_系统基本信息_工具信息表
CREATE TABLE ExtendLibInfo (
    LibID nvarchar(10) NOT NULL PRIMARY KEY,
    LibName nvarchar(100) NULL,
    LibCaption nvarchar(100) NULL,
    SubSystemID smallint NULL
);

-- LayerVisibleDefaultSetting = 运行环境_显示默认设置表: base visibility of each layer (custom name) in each mode
CREATE TABLE LayerVisibleDefaultSetting (
    LayerName nvarchar(50) NOT NULL,
    ModelID smallint NOT NULL,
    LayerVisible bit NOT NULL,
    IsPublic bit NOT NULL,
    PRIMARY KEY (LayerName, ModelID, IsPublic)
);

-- UserOperModelSetting = 系统结构_默认用户配置_用户操作模式记录表: each user's visibility per mode
CREATE TABLE UserOperModelSetting (
    LOGINID nvarchar(50) NOT NULL,
    LayerName nvarchar(50) NOT NULL,
    MODELID smallint NOT NULL,
    LAYERVISIBLE bit NOT NULL,
    IsPublic bit NOT NULL,
    PRIMARY KEY (LOGINID, LayerName, MODELID, IsPublic)
);

GO

-- Which layers a user of a subsystem may load: the feature layers of the given mine, when the subsystem
-- loads feature layers and the login exists. Result: layer short name, feature dataset short name.
CREATE PROCEDURE CheckUserNeedLayerInfo @SubSystemID smallint, @UserLoginID varchar(50), @RegionCode varchar(10),
    @GroupCode varchar(10), @MineCode varchar(10)
AS
SELECT A.LayerEnName, A.DataSetName
FROM UserLayerInfo A, SubSystemInfo S, DepartmentLoginInfo U
WHERE S.SubSystemID = @SubSystemID AND S.NeedFeatureLayer = 1 AND U.LoginID = @UserLoginID
    AND A.RegionCode = @RegionCode AND A.GroupCode = @GroupCode AND A.MineCode = @MineCode
ORDER BY A.LayerID;
GO

-- ===================== Geodatabase catalog (GIS engine stand-in) =====================

-- NAME is the dataset's full name (BrowseName); each feature class has its own table TABLENAME with
-- OBJECTID, SHAPE (text: POINT (x y), LINESTRING (x y, ...), POLYGON ((x y, ...)), MULTIPOINT ((x y), ...))
-- and its attribute columns.
CREATE TABLE GDB_CATALOG (
    NAME nvarchar(128) NOT NULL PRIMARY KEY,
    DATASETTYPE nvarchar(32) NOT NULL,
    PARENT nvarchar(128) NULL,
    SHAPETYPE nvarchar(32) NULL,
    FEATURETYPE nvarchar(32) NULL,
    TABLENAME nvarchar(128) NULL,
    ALIASNAME nvarchar(128) NULL,
    SURFACEZ float NULL
);

-- public feature dataset C140100JTKM00 (region 140100, group JT, mine KM, seam 00)
CREATE TABLE C140100JTKM00_DXCJ_REGIONPOSITION (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

CREATE TABLE C140100JTKM00_BOREHOLE (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL,
    HoleType smallint NULL,
    Elevation float NULL,
    ClassCode smallint NULL,
    HoleState int NULL
);

CREATE TABLE C140100JTKM00_SURFACEROAD (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

-- grid lines written by frmCreateLongitudeAndWoof (Z-aware polylines)
CREATE TABLE C140100JTKM00_GRIDLINE (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    UserName nvarchar(50) NULL,
    GridName nvarchar(50) NULL,
    Value int NULL
);

CREATE TABLE C140100JTKM00_SURVEYDIMENSION (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    DIMLENGTH float NULL
);

-- seam feature datasets C140100JTKM07 and C140100JTKM08
CREATE TABLE C140100JTKM07_ROADWAYSERVICE (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

CREATE TABLE C140100JTKM07_MINESURROUNDPLANNING (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

CREATE TABLE C140100JTKM07_GASPOINT (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL,
    GasValue float NULL
);

CREATE TABLE C140100JTKM08_ROADWAYSERVICE (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

CREATE TABLE C140100JTKM08_MINESURROUNDPLANNING (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL
);

CREATE TABLE C140100JTKM08_GASPOINT (
    OBJECTID int NOT NULL PRIMARY KEY,
    SHAPE nvarchar(max) NULL,
    Name nvarchar(50) NULL,
    GasValue float NULL
);
