-- MSRP seed data: one region (140100), group (JT) and mine (KM) with two coal seams (07, 08); the users
-- default (默认用户), user1 (ordinary) and admin (系统管理员); subsystem MSRPEWS; the mode 基本地图操作; the
-- mine's layers with their feature classes in the geodatabase catalog. The default layer settings and the
-- users' layer and mode settings are made by the code on the first load (renderer and label blobs included).

-- ===================== Users, groups, departments, regions =====================
INSERT INTO PowerGroupInfo (GroupID, GroupName, GroupAdmin) VALUES (N'G01', N'系统管理员', N'admin');
INSERT INTO PowerGroupInfo (GroupID, GroupName, GroupAdmin) VALUES (N'G02', N'数据库管理员', N'admin');
INSERT INTO PowerGroupInfo (GroupID, GroupName, GroupAdmin) VALUES (N'G03', N'普通用户', N'admin');
INSERT INTO DepartmentInfo (DeptCode, DeptName, DeptAdminID, Leader) VALUES (N'JT01', N'示范集团机关', N'admin', N'王工');
INSERT INTO DepartmentInfo (DeptCode, DeptName, DeptAdminID, Leader) VALUES (N'JTKM01', N'示范煤矿地测科', N'admin', N'李工');
INSERT INTO DepartmentLoginInfo (LoginID, LoginName, GroupID, EmployeeCode, Name, EMail, Telephone, IsUse, DeptCode, RegistDate, UseToDate) VALUES (N'default', N'default', N'G03', NULL, N'默认用户', NULL, NULL, 1, N'JTKM01', '2020-01-01 00:00:00', '2099-12-31 00:00:00');
INSERT INTO DepartmentLoginInfo (LoginID, LoginName, GroupID, EmployeeCode, Name, EMail, Telephone, IsUse, DeptCode, RegistDate, UseToDate) VALUES (N'user1', N'user1', N'G03', N'E0001', N'普通用户', NULL, NULL, 1, N'JTKM01', '2020-01-01 00:00:00', '2099-12-31 00:00:00');
INSERT INTO DepartmentLoginInfo (LoginID, LoginName, GroupID, EmployeeCode, Name, EMail, Telephone, IsUse, DeptCode, RegistDate, UseToDate) VALUES (N'admin', N'admin', N'G01', N'E0000', N'系统管理员用户', NULL, NULL, 1, N'JTKM01', '2020-01-01 00:00:00', '2099-12-31 00:00:00');
INSERT INTO RegionDept (GroupCode, RegionCode) VALUES (N'JT', N'140100');
INSERT INTO N25006_GroupTable (GroupCode, ShortName) VALUES (N'JT', N'示范集团');
INSERT INTO N25012_MineTable (GroupCode, MineCode, MineName) VALUES (N'JT', N'KM', N'示范煤矿');
INSERT INTO CoalSeamInfo (RegionCode, GroupCode, MineCode, CoalSeamCode, CoalSeamName, FeatureDsName) VALUES (N'140100', N'JT', N'KM', N'07', N'7号煤', N'C140100JTKM07');
INSERT INTO CoalSeamInfo (RegionCode, GroupCode, MineCode, CoalSeamCode, CoalSeamName, FeatureDsName) VALUES (N'140100', N'JT', N'KM', N'08', N'8号煤', N'C140100JTKM08');
INSERT INTO SubSystemInfo (SubSystemID, SubSystemName, NeedFeatureLayer, NeedRasterLayer, NeedLayerVisibleControl) VALUES (1, N'MSRPEWS', 1, 1, 1);

-- ===================== Layers =====================
-- base layer list (the default settings are made from it by the code)
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'DXCJ_REGIONPOSITION', 1, N'矿区范围', 4, 1, 8, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'BOREHOLE', 1, N'钻孔', 1, 1, 1, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'SURFACEROAD', 1, N'地面道路', 3, 1, 5, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'GRIDLINE', 1, N'经纬网', 3, 1, 4, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'SURVEYDIMENSION', 1, N'测量标注', 4, 13, 3, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'ROADWAYSERVICE', 0, N'巷道', 4, 1, 7, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'MINESURROUNDPLANNING', 0, N'采区边界', 3, 1, 6, NULL, 1);
INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType, FeatureType, DefaultOrder, PrefabSymbolName, ShowUIControl) VALUES (N'GASPOINT', 0, N'瓦斯测点', 1, 1, 2, NULL, 1);
-- the mine's layers: public ones in C140100JTKM00, seam ones in C140100JTKM07 / C140100JTKM08
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (1, N'C140100JTKM00_DXCJ_REGIONPOSITION', N'矿区范围', N'DXCJ_REGIONPOSITION', 4, 1, 1, 1, NULL, N'C140100JTKM00', N'00', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (2, N'C140100JTKM00_BOREHOLE', N'钻孔', N'BOREHOLE', 1, 1, 1, 1, NULL, N'C140100JTKM00', N'00', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (3, N'C140100JTKM00_SURFACEROAD', N'地面道路', N'SURFACEROAD', 3, 1, 1, 1, NULL, N'C140100JTKM00', N'00', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (4, N'C140100JTKM00_GRIDLINE', N'经纬网', N'GRIDLINE', 3, 1, 1, 1, NULL, N'C140100JTKM00', N'00', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (5, N'C140100JTKM00_SURVEYDIMENSION', N'测量标注', N'SURVEYDIMENSION', 4, 13, 1, 1, NULL, N'C140100JTKM00', N'00', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (6, N'C140100JTKM07_ROADWAYSERVICE', N'7号巷道', N'ROADWAYSERVICE', 4, 1, 0, 1, NULL, N'C140100JTKM07', N'07', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (7, N'C140100JTKM08_ROADWAYSERVICE', N'8号巷道', N'ROADWAYSERVICE', 4, 1, 0, 1, NULL, N'C140100JTKM08', N'08', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (8, N'C140100JTKM07_MINESURROUNDPLANNING', N'7号采区边界', N'MINESURROUNDPLANNING', 3, 1, 0, 1, NULL, N'C140100JTKM07', N'07', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (9, N'C140100JTKM08_MINESURROUNDPLANNING', N'8号采区边界', N'MINESURROUNDPLANNING', 3, 1, 0, 1, NULL, N'C140100JTKM08', N'08', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (10, N'C140100JTKM07_GASPOINT', N'7号瓦斯测点', N'GASPOINT', 1, 1, 0, 1, NULL, N'C140100JTKM07', N'07', N'140100', N'JT', N'KM');
INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DefaultFilter, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (11, N'C140100JTKM08_GASPOINT', N'8号瓦斯测点', N'GASPOINT', 1, 1, 0, 1, NULL, N'C140100JTKM08', N'08', N'140100', N'JT', N'KM');
-- field aliases and types (esriFieldType: 0 SmallInteger, 1 Integer, 3 Double, 4 String, 6 OID, 7 Geometry)
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'DXCJ_REGIONPOSITION', 4, 1, N'C140100JTKM00_DXCJ_REGIONPOSITION', N'Name', N'井田名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'Name', N'钻孔名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'HoleType', N'钻孔类型', 0);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'Elevation', N'孔口标高', 3);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'ClassCode', N'分类编码', 0);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'HoleState', N'钻孔状态', 1);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURFACEROAD', 3, 1, N'C140100JTKM00_SURFACEROAD', N'Name', N'道路名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GRIDLINE', 3, 1, N'C140100JTKM00_GRIDLINE', N'UserName', N'用户', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GRIDLINE', 3, 1, N'C140100JTKM00_GRIDLINE', N'GridName', N'经纬网名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GRIDLINE', 3, 1, N'C140100JTKM00_GRIDLINE', N'Value', N'坐标值', 1);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURVEYDIMENSION', 4, 1, N'C140100JTKM00_SURVEYDIMENSION', N'DIMLENGTH', N'标注长度', 3);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM07_ROADWAYSERVICE', N'Name', N'巷道名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM08_ROADWAYSERVICE', N'Name', N'巷道名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM07_MINESURROUNDPLANNING', N'Name', N'采区名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM08_MINESURROUNDPLANNING', N'Name', N'采区名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM07_GASPOINT', N'Name', N'测点名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM07_GASPOINT', N'GasValue', N'瓦斯浓度', 3);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM08_GASPOINT', N'Name', N'测点名称', 4);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM08_GASPOINT', N'GasValue', N'瓦斯浓度', 3);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'DXCJ_REGIONPOSITION', 4, 1, N'C140100JTKM00_DXCJ_REGIONPOSITION', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'DXCJ_REGIONPOSITION', 4, 1, N'C140100JTKM00_DXCJ_REGIONPOSITION', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'BOREHOLE', 1, 1, N'C140100JTKM00_BOREHOLE', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURFACEROAD', 3, 1, N'C140100JTKM00_SURFACEROAD', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURFACEROAD', 3, 1, N'C140100JTKM00_SURFACEROAD', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GRIDLINE', 3, 1, N'C140100JTKM00_GRIDLINE', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GRIDLINE', 3, 1, N'C140100JTKM00_GRIDLINE', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURVEYDIMENSION', 4, 1, N'C140100JTKM00_SURVEYDIMENSION', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'SURVEYDIMENSION', 4, 1, N'C140100JTKM00_SURVEYDIMENSION', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM07_ROADWAYSERVICE', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM07_ROADWAYSERVICE', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM08_ROADWAYSERVICE', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'ROADWAYSERVICE', 4, 0, N'C140100JTKM08_ROADWAYSERVICE', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM07_MINESURROUNDPLANNING', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM07_MINESURROUNDPLANNING', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM08_MINESURROUNDPLANNING', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'MINESURROUNDPLANNING', 3, 0, N'C140100JTKM08_MINESURROUNDPLANNING', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM07_GASPOINT', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM07_GASPOINT', N'SHAPE', N'图形', 7);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM08_GASPOINT', N'OBJECTID', N'OID', 6);
INSERT INTO MapLayerFieldInfo (RegionCode, GroupCode, MineCode, LayerCustomName, LayerType, IsPublic, LayerEnName, FieldName, AliasName, FieldType) VALUES (N'140100', N'JT', N'KM', N'GASPOINT', 1, 0, N'C140100JTKM08_GASPOINT', N'SHAPE', N'图形', 7);
-- code list of the coded field HoleType of BOREHOLE
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'HoleType', N'钻孔类型', N'地质钻孔', 1, N'BOREHOLE', N'HoleType', NULL, NULL, N'HoleType=1');
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'HoleType', N'钻孔类型', N'水文钻孔', 2, N'BOREHOLE', N'HoleType', NULL, NULL, N'HoleType=2');
-- code list of the coded Integer (Int32) field HoleState of BOREHOLE
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'HoleState', N'钻孔状态', N'在用', 1, N'BOREHOLE', N'HoleState', NULL, NULL, NULL);
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'HoleState', N'钻孔状态', N'封闭', 2, N'BOREHOLE', N'HoleState', NULL, NULL, NULL);
-- combined-code rules of BOREHOLE: ClassCode is the code of the first rule (CombinExp) the feature meets
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'ClassCode', N'分类编码', N'地质钻孔类', 11, N'BOREHOLE', N'ClassCode', NULL, NULL, N'HoleType=1');
INSERT INTO ColumnTypeDictionary (TypeName, TypeAlias, ClassName, ClassCode, TableEnum, CodeEnum, ClassMark, ClassImage, CombinExp) VALUES (N'ClassCode', N'分类编码', N'水文钻孔类', 12, N'BOREHOLE', N'ClassCode', NULL, NULL, N'HoleType=2');

-- ===================== Operating modes and tools =====================
INSERT INTO OperateModelDefine (MODELID, MODELNAME) VALUES (1, N'基本地图操作');
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'DXCJ_REGIONPOSITION', 1, 1, 1);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'BOREHOLE', 1, 1, 1);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'SURFACEROAD', 1, 1, 1);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'GRIDLINE', 1, 1, 1);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'SURVEYDIMENSION', 1, 1, 1);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'ROADWAYSERVICE', 1, 1, 0);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'MINESURROUNDPLANNING', 1, 1, 0);
INSERT INTO LayerVisibleDefaultSetting (LayerName, ModelID, LayerVisible, IsPublic) VALUES (N'GASPOINT', 1, 1, 0);
INSERT INTO ExtendLibInfo (LibID, LibName, LibCaption, SubSystemID) VALUES (N'L01', N'MapBrowseTools', N'地图浏览工具', 1);
INSERT INTO ExtendToolInfo (ClassID, ClassName, CmdCaption, LibID) VALUES (N'T0001', N'MapZoomInTool', N'放大', N'L01');
INSERT INTO ExtendToolInfo (ClassID, ClassName, CmdCaption, LibID) VALUES (N'T0002', N'MapPanTool', N'漫游', N'L01');
INSERT INTO ExtendToolInfo (ClassID, ClassName, CmdCaption, LibID) VALUES (N'T0003', N'MapIdentifyTool', N'查询', N'L01');
INSERT INTO ExtendToolInfo (ClassID, ClassName, CmdCaption, LibID) VALUES (N'T0004', N'MapMeasureTool', N'量算', N'L01');
INSERT INTO OperateModelFuncItem (MODELID, MENUID) VALUES (1, N'T0001');
INSERT INTO OperateModelFuncItem (MODELID, MENUID) VALUES (1, N'T0002');

-- ===================== Geodatabase catalog and feature classes =====================
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00', N'FeatureDataset', NULL, NULL, NULL, NULL, N'公共图层', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM07', N'FeatureDataset', NULL, NULL, NULL, NULL, N'7号煤', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM08', N'FeatureDataset', NULL, NULL, NULL, NULL, N'8号煤', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_DXCJ_REGIONPOSITION', N'FeatureClass', N'MSRP.SDE.C140100JTKM00', N'Polygon', N'Simple', N'C140100JTKM00_DXCJ_REGIONPOSITION', N'矿区范围', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_BOREHOLE', N'FeatureClass', N'MSRP.SDE.C140100JTKM00', N'Point', N'Simple', N'C140100JTKM00_BOREHOLE', N'钻孔', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_SURFACEROAD', N'FeatureClass', N'MSRP.SDE.C140100JTKM00', N'Polyline', N'Simple', N'C140100JTKM00_SURFACEROAD', N'地面道路', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_GRIDLINE', N'FeatureClass', N'MSRP.SDE.C140100JTKM00', N'Polyline', N'Simple', N'C140100JTKM00_GRIDLINE', N'经纬网', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_SURVEYDIMENSION', N'FeatureClass', N'MSRP.SDE.C140100JTKM00', N'Polygon', N'Dimension', N'C140100JTKM00_SURVEYDIMENSION', N'测量标注', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM07_ROADWAYSERVICE', N'FeatureClass', N'MSRP.SDE.C140100JTKM07', N'Polygon', N'Simple', N'C140100JTKM07_ROADWAYSERVICE', N'7号巷道', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM08_ROADWAYSERVICE', N'FeatureClass', N'MSRP.SDE.C140100JTKM08', N'Polygon', N'Simple', N'C140100JTKM08_ROADWAYSERVICE', N'8号巷道', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM07_MINESURROUNDPLANNING', N'FeatureClass', N'MSRP.SDE.C140100JTKM07', N'Polyline', N'Simple', N'C140100JTKM07_MINESURROUNDPLANNING', N'7号采区边界', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM08_MINESURROUNDPLANNING', N'FeatureClass', N'MSRP.SDE.C140100JTKM08', N'Polyline', N'Simple', N'C140100JTKM08_MINESURROUNDPLANNING', N'8号采区边界', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM07_GASPOINT', N'FeatureClass', N'MSRP.SDE.C140100JTKM07', N'Point', N'Simple', N'C140100JTKM07_GASPOINT', N'7号瓦斯测点', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM08_GASPOINT', N'FeatureClass', N'MSRP.SDE.C140100JTKM08', N'Point', N'Simple', N'C140100JTKM08_GASPOINT', N'8号瓦斯测点', NULL);
INSERT INTO GDB_CATALOG (NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ) VALUES (N'MSRP.SDE.C140100JTKM00_SHADERELIEF', N'RasterDataset', NULL, NULL, NULL, NULL, N'地形晕渲', 800.0);
INSERT INTO C140100JTKM00_DXCJ_REGIONPOSITION (OBJECTID, SHAPE, Name) VALUES (1, N'POLYGON ((500000 4200000, 500000 4210000, 510000 4210000, 510000 4200000, 500000 4200000))', N'示范煤矿井田');
INSERT INTO C140100JTKM00_BOREHOLE (OBJECTID, SHAPE, Name, HoleType, Elevation, ClassCode, HoleState) VALUES (1, N'POINT (502000 4203000)', N'ZK1', 1, 812.5, 11, 1);
INSERT INTO C140100JTKM00_BOREHOLE (OBJECTID, SHAPE, Name, HoleType, Elevation, ClassCode, HoleState) VALUES (2, N'POINT (505000 4206000)', N'ZK2', 2, 798.0, 12, 1);
INSERT INTO C140100JTKM00_BOREHOLE (OBJECTID, SHAPE, Name, HoleType, Elevation, ClassCode, HoleState) VALUES (3, N'POINT (508000 4202500)', N'ZK3', 1, 805.3, 11, 2);
INSERT INTO C140100JTKM00_SURFACEROAD (OBJECTID, SHAPE, Name) VALUES (1, N'LINESTRING (500000 4205000, 504000 4205500, 510000 4205200)', N'矿区公路');
INSERT INTO C140100JTKM00_SURFACEROAD (OBJECTID, SHAPE, Name) VALUES (2, N'LINESTRING (505000 4200000, 505200 4210000)', N'运煤专线');
INSERT INTO C140100JTKM00_SURVEYDIMENSION (OBJECTID, SHAPE, DIMLENGTH) VALUES (1, N'POLYGON ((501000 4208000, 501000 4208100, 504000 4208100, 504000 4208000, 501000 4208000))', 3000.0);
INSERT INTO C140100JTKM00_SURVEYDIMENSION (OBJECTID, SHAPE, DIMLENGTH) VALUES (2, N'POLYGON ((506000 4201000, 506000 4203000, 506100 4203000, 506100 4201000, 506000 4201000))', 2000.0);
INSERT INTO C140100JTKM07_ROADWAYSERVICE (OBJECTID, SHAPE, Name) VALUES (1, N'POLYGON ((501000 4204000, 501000 4204010, 509000 4204010, 509000 4204000, 501000 4204000))', N'7号煤运输大巷');
INSERT INTO C140100JTKM07_ROADWAYSERVICE (OBJECTID, SHAPE, Name) VALUES (2, N'POLYGON ((501000 4206000, 501000 4206010, 509000 4206010, 509000 4206000, 501000 4206000))', N'7号煤回风大巷');
INSERT INTO C140100JTKM08_ROADWAYSERVICE (OBJECTID, SHAPE, Name) VALUES (1, N'POLYGON ((501500 4203500, 501500 4203510, 508500 4203510, 508500 4203500, 501500 4203500))', N'8号煤运输大巷');
INSERT INTO C140100JTKM08_ROADWAYSERVICE (OBJECTID, SHAPE, Name) VALUES (2, N'POLYGON ((501500 4205500, 501500 4205510, 508500 4205510, 508500 4205500, 501500 4205500))', N'8号煤回风大巷');
INSERT INTO C140100JTKM07_MINESURROUNDPLANNING (OBJECTID, SHAPE, Name) VALUES (1, N'LINESTRING (501000 4203000, 501000 4207000, 505000 4207000, 505000 4203000, 501000 4203000)', N'7号煤一采区');
INSERT INTO C140100JTKM08_MINESURROUNDPLANNING (OBJECTID, SHAPE, Name) VALUES (1, N'LINESTRING (505000 4203000, 505000 4207000, 509000 4207000, 509000 4203000, 505000 4203000)', N'8号煤二采区');
INSERT INTO C140100JTKM07_GASPOINT (OBJECTID, SHAPE, Name, GasValue) VALUES (1, N'POINT (502000 4204005)', N'G701', 0.32);
INSERT INTO C140100JTKM07_GASPOINT (OBJECTID, SHAPE, Name, GasValue) VALUES (2, N'POINT (504000 4204005)', N'G702', 0.45);
INSERT INTO C140100JTKM07_GASPOINT (OBJECTID, SHAPE, Name, GasValue) VALUES (3, N'POINT (506000 4206005)', N'G703', 0.28);
INSERT INTO C140100JTKM08_GASPOINT (OBJECTID, SHAPE, Name, GasValue) VALUES (1, N'POINT (503000 4203505)', N'G801', 0.51);
INSERT INTO C140100JTKM08_GASPOINT (OBJECTID, SHAPE, Name, GasValue) VALUES (2, N'POINT (507000 4205505)', N'G802', 0.37);
