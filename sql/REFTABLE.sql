-- REFTABLE: schema for the database reached through PortSqlMethod.sqlRefTable
-- (appSettings RefServer/RefDb/RefUser/RefPwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

CREATE TABLE CARGO_CODE (
    CODE nvarchar(4) NULL,
    Date_Add datetime NULL,
    Date_Update datetime NULL,
    DESCRIPTION nvarchar(250) NULL,
    Entry_ID nvarchar(10) NULL,
    PORT nvarchar(2) NULL,
    TYPE nvarchar(50) NULL
);
GO

CREATE TABLE COUNTRY (
    Code nvarchar(2) NOT NULL,
    date_add datetime NULL,
    Date_Update datetime NULL,
    Description nvarchar(50) NULL,
    entry_id nvarchar(10) NULL,
    PRIMARY KEY (Code)
);
GO

CREATE TABLE CustomsStation (
    company_code varchar(2) NOT NULL,
    Code varchar(3) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    Descr varchar(35) NULL,
    entry_id varchar(10) NULL,
    PRIMARY KEY (company_code, Code)
);
GO

CREATE TABLE Measurement (
    Code varchar(3) NOT NULL,
    company_code varchar(2) NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    Descr varchar(50) NULL,
    entry_id varchar(10) NULL,
    PRIMARY KEY (Code)
);
GO

CREATE TABLE port_gen_table (
    company_code nvarchar(2) NOT NULL,
    type nvarchar(3) NOT NULL,
    code nvarchar(5) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    descr nvarchar(35) NULL,
    entry_id nvarchar(10) NULL,
    PRIMARY KEY (company_code, type, code)
);
GO

CREATE TABLE Ref_Cargo_Detail (
    rgo_type_code nvarchar(4) NOT NULL,
    cargo_type_desc nvarchar(50) NULL,
    category nvarchar(4) NULL,
    equipment nvarchar(5) NULL,
    manifest bit NULL,
    mft_desc nvarchar(20) NULL,
    tpgh_code nvarchar(6) NULL,
    type nvarchar(1) NULL,
    update_date datetime NULL,
    user_id nvarchar(20) NULL,
    PRIMARY KEY (rgo_type_code)
);
GO

CREATE TABLE REF_CCLCODE_TABLE (
    company_code nvarchar(2) NOT NULL,
    ccl_code nvarchar(3) NOT NULL,
    ccl_ind nvarchar(1) NOT NULL,
    ccl_desc nvarchar(30) NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    PRIMARY KEY (company_code, ccl_code, ccl_ind)
);
GO

CREATE TABLE Ref_Equipment_Code (
    company_code varchar(2) NOT NULL,
    code nvarchar(10) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    modelno nvarchar(10) NULL,
    name nvarchar(50) NULL,
    PRIMARY KEY (company_code, code)
);
GO

CREATE TABLE REF_PORT_CODE (
    company_code nvarchar(2) NOT NULL,
    port_code nvarchar(5) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    port_name nvarchar(30) NULL,
    PRIMARY KEY (company_code, port_code)
);
GO

CREATE TABLE REF_SHIFT_CATEGORY (
    company_code nvarchar(10) NOT NULL,
    code nvarchar(2) NOT NULL,
    charge_rate float NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    descr nvarchar(35) NULL,
    entry_id nvarchar(10) NULL,
    PRIMARY KEY (company_code, code)
);
GO

CREATE TABLE REF_SHIP_CLASS_CODE (
    company_code nvarchar(2) NOT NULL,
    ship_class_code nvarchar(2) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    ship_class_desc nvarchar(30) NULL,
    PRIMARY KEY (company_code, ship_class_code)
);
GO

CREATE TABLE REF_SHIP_SUB_TYPE_CODE (
    company_code nvarchar(2) NOT NULL,
    ship_sub_type_code nvarchar(2) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    ship_sub_type_desc nvarchar(30) NULL,
    PRIMARY KEY (company_code, ship_sub_type_code)
);
GO

CREATE TABLE REF_SHIP_TYPE_CODE (
    company_code nvarchar(2) NOT NULL,
    ship_type_code nvarchar(2) NOT NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    ship_type_desc nvarchar(15) NULL,
    PRIMARY KEY (company_code, ship_type_code)
);
GO

CREATE TABLE REF_TRADER_PROFILE (
    company_code nvarchar(2) NOT NULL,
    trader_code nvarchar(14) NOT NULL,
    add1 nvarchar(50) NULL,
    add2 nvarchar(50) NULL,
    add3 nvarchar(50) NULL,
    add4 nvarchar(50) NULL,
    ah_code nvarchar(10) NULL,
    box_operator bit NULL,
    charterer bit NULL,
    contact_name nvarchar(50) NULL,
    container_agent bit NULL,
    custom_agent_code nvarchar(10) NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    entry_id nvarchar(10) NULL,
    exporter bit NULL,
    fa bit NULL,
    fax_no nvarchar(16) NULL,
    ff bit NULL,
    haulier bit NULL,
    importer bit NULL,
    owner bit NULL,
    sa bit NULL,
    short_name nvarchar(15) NULL,
    stevedore bit NULL,
    tally_clerk bit NULL,
    tel_no nvarchar(16) NULL,
    tlx_no nvarchar(16) NULL,
    trader_name nvarchar(50) NULL,
    PRIMARY KEY (company_code, trader_code)
);
GO

CREATE PROCEDURE sp_GetRefCargoDtls
    @rgo_type_code nvarchar(4)
AS
BEGIN
    SELECT rgo_type_code,
            cargo_type_desc,
            category,
            equipment,
            manifest,
            mft_desc,
            tpgh_code,
            type,
            update_date,
            user_id
        FROM Ref_Cargo_Detail
        WHERE rgo_type_code = @rgo_type_code;
END
GO
