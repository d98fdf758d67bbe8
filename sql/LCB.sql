-- LCB: schema for the database reached through PortSqlMethod.sqlLCB
-- (appSettings LCBServer/LCBDb/LCBUser/LCBPwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

CREATE TABLE apply_LCB_No (
    prefix nvarchar(3) NOT NULL,
    apply_date nvarchar(8) NOT NULL,
    Trx nvarchar(1) NOT NULL,
    counter int NULL,
    PRIMARY KEY (prefix, apply_date, Trx)
);
GO

CREATE TABLE LCB_OTL (
    Trx nvarchar(1) NOT NULL,
    SCN_No nvarchar(10) NOT NULL,
    Berth nvarchar(8) NOT NULL,
    OTL_No nvarchar(15) NOT NULL,
    CargoType nvarchar(10) NOT NULL,
    RequestedBy nvarchar(10) NOT NULL,
    ApplyDate datetime NULL,
    Remark nvarchar(35) NULL,
    RequestedDate datetime NULL,
    Volume float NULL,
    PRIMARY KEY (Trx, SCN_No, Berth, OTL_No, CargoType, RequestedBy)
);
GO

CREATE TABLE LCB_PPS (
    Berth nvarchar(8) NULL,
    PPS_No nvarchar(15) NULL,
    SCN_No nvarchar(10) NULL,
    Trx nvarchar(1) NULL,
    ApplyDate datetime NULL,
    EndTime nvarchar(5) NULL,
    ID int NULL,
    Location nvarchar(5) NULL,
    OprType nvarchar(10) NULL,
    PaymentType nvarchar(1) NULL,
    Qty float NULL,
    RequestedBy nvarchar(10) NULL,
    RequestedDate datetime NULL,
    ServiceRemark nvarchar(35) NULL,
    StartTime nvarchar(5) NULL,
    Unit nvarchar(3) NULL,
    WorkInstruction nvarchar(70) NULL
);
GO

CREATE TABLE LCB_SDL (
    Trx nvarchar(1) NOT NULL,
    SCN_No nvarchar(10) NOT NULL,
    Berth nvarchar(8) NOT NULL,
    SDL_No nvarchar(15) NOT NULL,
    OprType nvarchar(10) NOT NULL,
    CargoType nvarchar(10) NOT NULL,
    RequestedBy nvarchar(10) NOT NULL,
    applyDate datetime NULL,
    Chemical bit NULL,
    Remark nvarchar(35) NULL,
    RequestedDate datetime NULL,
    Volume float NULL,
    PRIMARY KEY (Trx, SCN_No, Berth, SDL_No, OprType, CargoType, RequestedBy)
);
GO
