-- 工程文件的表结构: a new project file is made by running this file through DbHelperSQLite.ExecuteNonQuery
create table FBFX (
	ZID integer,
	ID integer,
	PID integer,
	ORD integer,
	Code varchar(50),
	Name varchar(200),
	JYPSL integer,
	FXSL integer,
	sele integer
);
create table U_BaseInfo (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_PingYu (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_FangAn (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_TongYong (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	Snote varchar(50),
	IsSystem integer
);
create table U_CellTag (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_CommonWords (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_CommonFangAn (
	s_id integer,
	p_id integer,
	SortID integer,
	Sitem varchar(200),
	SContent text,
	SNote varchar(50),
	IsSystem integer
);
create table U_DataLib (
	ID integer primary key autoincrement,
	PNote varchar(50),
	PType varchar(10),
	PContent text
);
create table U_DataLib2 (
	ID integer primary key autoincrement,
	PNote varchar(50),
	PType varchar(10),
	PContent1 text,
	PContent2 text,
	PExplan text
);
