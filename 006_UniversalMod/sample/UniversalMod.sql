-- Sample program database UniversalMod.sdf: the build runs this script with sqlite3.
CREATE TABLE tb__Settings (SettingName TEXT PRIMARY KEY, Value TEXT);
INSERT INTO tb__Settings VALUES ('KorekcjaCeny_stala', '0');
INSERT INTO tb__Settings VALUES ('KorekcjaCeny_mnoznik', '1.2');

-- Accessories: ART_NO first, NAME second, the catalogue link at ordinal 22.
CREATE TABLE tb_Accessory_PEKA (
    ART_NO TEXT PRIMARY KEY, NAME TEXT, ANIM BIT, WWW TEXT, PRICE REAL,
    DIM_X_MIN INTEGER, DIM_X_MAX INTEGER, DIM_Y_MIN INTEGER, DIM_Y_MAX INTEGER,
    DIM_Z_MIN INTEGER, DIM_Z_MAX INTEGER, DIM_FRONTX_MIN INTEGER, DIM_FRONTX_MAX INTEGER,
    POS_Z_MIN INTEGER, POS_Z_MAX INTEGER, ART_FR_TYPE TEXT, TYPE TEXT, IMPORTANCE INTEGER,
    MSG TEXT, HANDING TEXT, DIM_FRONTZ_MIN INTEGER, DIM_FRONTZ_MAX INTEGER, LINK TEXT);
INSERT INTO tb_Accessory_PEKA VALUES ('_FRONT', 'Front', 0, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', '', 0, '', '', 0, 0, '');
INSERT INTO tb_Accessory_PEKA VALUES ('07.100', 'Organizer sztućców', 0, 'http://localhost/akcesoria/07.100', 45.5, 300, 1200, 400, 700, 50, 300, 300, 1200, 0, 900, 'SZ', 'SZUFLADA', 20, '', '', 0, 0, 'http://localhost/katalog/07.100');
INSERT INTO tb_Accessory_PEKA VALUES ('07.200', 'Kosz na odpady', 0, 'http://localhost/akcesoria/07.200', 120, 400, 1200, 450, 700, 250, 800, 400, 1200, 0, 900, 'SZ', 'KOSZ', 10, '', '', 0, 0, 'http://localhost/katalog/07.200');
INSERT INTO tb_Accessory_PEKA VALUES ('09.300', 'Półka druciana', 0, '', 30, 300, 1200, 250, 700, 100, 900, 0, 1200, 0, 2400, 'DR', 'INNE', 5, '', '', 0, 0, '');

-- Parts each accessory adds (13 text columns read by position).
CREATE TABLE [tb_definition_PEKA-07.100] (SECTION TEXT, NAME TEXT, DRAWING TEXT, FLIP TEXT, DIM_Z TEXT, OFFSET_X TEXT, OFFSET_Y TEXT, OFFSET_Z TEXT, P8 TEXT, P9 TEXT, P10 TEXT, P11 TEXT, SIDE TEXT);
INSERT INTO [tb_definition_PEKA-07.100] VALUES ('Organizer', 'ORGANIZER_SZTUCCE', 'Grafika\Accesory_PEKA\07.100.jpg', '0', '{Z}-2*{GP_Parent}', '{X}/2', '{Y}', '0', '', '', '', '', '');
CREATE TABLE [tb_definition_PEKA-07.200] (SECTION TEXT, NAME TEXT, DRAWING TEXT, FLIP TEXT, DIM_Z TEXT, OFFSET_X TEXT, OFFSET_Y TEXT, OFFSET_Z TEXT, P8 TEXT, P9 TEXT, P10 TEXT, P11 TEXT, SIDE TEXT);
INSERT INTO [tb_definition_PEKA-07.200] VALUES ('Kosz', 'KOSZ_ODPADY', 'Grafika\Accesory_PEKA\07.200.jpg', '0', '{Z}', '{X}/2', '{Y}', '0', '', '', '', '', '');
CREATE TABLE [tb_definition_PEKA-09.300] (SECTION TEXT, NAME TEXT, DRAWING TEXT, FLIP TEXT, DIM_Z TEXT, OFFSET_X TEXT, OFFSET_Y TEXT, OFFSET_Z TEXT, P8 TEXT, P9 TEXT, P10 TEXT, P11 TEXT, SIDE TEXT);
INSERT INTO [tb_definition_PEKA-09.300] VALUES ('Polka', 'POLKA_DRUCIANA', 'Grafika\Accesory_PEKA\09.300.jpg', '0', '{Z}', '0', '{Y}', '0', '', '', '', '', '');
CREATE TABLE [tb_definition_PEKA-_INNE] (SECTION TEXT, NAME TEXT, DRAWING TEXT, FLIP TEXT, DIM_Z TEXT, OFFSET_X TEXT, OFFSET_Y TEXT, OFFSET_Z TEXT, P8 TEXT, P9 TEXT, P10 TEXT, P11 TEXT, SIDE TEXT);
INSERT INTO [tb_definition_PEKA-_INNE] VALUES ('Element', '%INNE%', 'Grafika\Accesory_PEKA\Nothing.jpg', '0', '{Z}', '0', '{Y}', '0', '', '', '', '', '');

-- Catalogue 1: unit types, their spaces, parameters and door replacements.
CREATE TABLE tb_catalogueTypes_1 (UnitName TEXT, UnitType TEXT);
INSERT INTO tb_catalogueTypes_1 VALUES ('Szafka dolna 600', 'D600');
CREATE TABLE tb_Space_D600 (
    SpaceName TEXT, SpaceType TEXT, SpacePosX TEXT, SpacePosY TEXT, SpacePosZ TEXT,
    SpaceDimX TEXT, SpaceDimY TEXT, SpaceDimZ TEXT, FrontPosX TEXT, FrontPosY TEXT, FrontPosZ TEXT,
    FrontDimX TEXT, FrontDimY TEXT, FrontDimZ TEXT, SpaceInfo TEXT, SpaceHanding TEXT);
INSERT INTO tb_Space_D600 VALUES ('SZUFLADA', 'Normal', '[#500]', '0', '100', '{X}-2*[#500]-LUZ', '{Y}', '200', '0', '{Y}', '100', '{X}', '18', '200', 'FRONT_SZ1&', '');
INSERT INTO tb_Space_D600 VALUES ('WNEKA', 'Normal', '[#500]', '0', '320', '{X}-2*[#500]-LUZ', '{Y}', '380', '0', '{Y}', '320', '{X}', '18', '380', 'FRONT_D1&', '');
CREATE TABLE tb_catalogueParameters_1 (Name TEXT, Value REAL, Unit TEXT, Description TEXT, Formula TEXT);
INSERT INTO tb_catalogueParameters_1 VALUES ('LUZ', 2, 'mm', 'Luz montażowy', NULL);
CREATE TABLE tb_CatalogueDoors_1 (SOURCE_NO TEXT PRIMARY KEY, NEW_SZ TEXT, NEW_DR TEXT);
INSERT INTO tb_CatalogueDoors_1 VALUES ('FRONT_SZ1', 'BEZ_ZMIANY', 'FRONT_SZ1_DRUT');
INSERT INTO tb_CatalogueDoors_1 VALUES ('FRONT_D1', 'FRONT_D1_SZ', 'BRAK_DANYCH');
