-- MARINE: schema for the database reached through PortSqlMethod.sqlMarine
-- (appSettings MarineServer/MarineDb/MarineUser/MarinePwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

-- the delete parameters use SourceColumn "Original_x" (not columns): left out
CREATE TABLE pilotschedule (
    scn nvarchar(10) NOT NULL,
    pilotcode nvarchar(10) NOT NULL,
    moveType varchar(1) NOT NULL,
    starttime datetime NOT NULL,
    endtime datetime NOT NULL,
    Description nvarchar(200) NULL,
    PRIMARY KEY (scn, pilotcode, moveType, starttime, endtime)
);
GO

-- keyed by scn as the adapter refresh SELECT says
CREATE TABLE shipbook (
    scn varchar(10) NOT NULL,
    pilotbookIn datetime NULL,
    pilotbookOut datetime NULL,
    PRIMARY KEY (scn)
);
GO

CREATE TABLE shipShift (
    refno nvarchar(20) NOT NULL,
    cancel bit NULL,
    completed bit NULL,
    dateRequire datetime NULL,
    dateShift datetime NULL,
    disembark datetime NULL,
    embark datetime NULL,
    MetreAhead int NULL,
    MetreAstern int NULL,
    newberth nvarchar(10) NULL,
    newEndMark int NULL,
    newStartMark int NULL,
    oldberth nvarchar(10) NULL,
    oldEndMark int NULL,
    oldStartMark int NULL,
    pilotbooktime datetime NULL,
    pilotcode nvarchar(10) NULL,
    Remark nvarchar(100) NULL,
    requestby nvarchar(1) NULL,
    scn nvarchar(10) NULL,
    vsl_id nvarchar(10) NULL,
    vsl_name nvarchar(50) NULL,
    PRIMARY KEY (refno)
);
GO
