-- CONTAINER: schema for the database reached through PortSqlMethod.sqlCont
-- (appSettings ContServer/ContDb/ContUser/ContPwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

CREATE TABLE chgstatushdr (
    refno nvarchar(20) NOT NULL,
    completed bit NULL,
    jobStatus nvarchar(1) NULL,
    newStatus nvarchar(3) NULL,
    oldStatus nvarchar(3) NULL,
    requiredon datetime NULL,
    scn nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    submiton datetime NULL,
    PRIMARY KEY (refno)
);
GO

-- several items per refno: keyed by refno + containerno
CREATE TABLE chgstatusitem (
    refno nvarchar(20) NOT NULL,
    containerno nvarchar(17) NOT NULL,
    cargoDesc nvarchar(50) NULL,
    cargotype nvarchar(4) NULL,
    contStatus nvarchar(3) NULL,
    importer nvarchar(50) NULL,
    newcontStatus nvarchar(3) NULL,
    scn nvarchar(10) NULL,
    PRIMARY KEY (refno, containerno)
);
GO

CREATE TABLE exporthdr (
    refno nvarchar(20) NOT NULL,
    cancel bit NULL,
    closed bit NULL,
    closeDate datetime NULL,
    reason nvarchar(100) NULL,
    SCN nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    shipAgentName nvarchar(50) NULL,
    submitOn datetime NULL,
    ttl20 int NULL,
    ttl40 int NULL,
    ttl45 int NULL,
    ttlcont int NULL,
    ttlTonnage float NULL,
    PRIMARY KEY (refno)
);
GO

-- several items per refno: keyed by refno + containerno
CREATE TABLE ExportItem (
    refno nvarchar(20) NOT NULL,
    containerno nvarchar(17) NOT NULL,
    contAgent nvarchar(10) NULL,
    contStatus nvarchar(3) NULL,
    contType nvarchar(2) NULL,
    custom bit NULL,
    cycleno nvarchar(10) NULL,
    cylocation nvarchar(10) NULL,
    dateInCY datetime NULL,
    dgclass nvarchar(2) NULL,
    exporter nvarchar(50) NULL,
    imo nvarchar(20) NULL,
    inwardno nvarchar(10) NULL,
    isdno nvarchar(30) NULL,
    load_seq int NULL,
    loaded bit NULL,
    loadon datetime NULL,
    Operator nvarchar(10) NULL,
    outwardno nvarchar(10) NULL,
    physicalLeft nvarchar(10) NULL,
    physicalRight nvarchar(10) NULL,
    planLocation nvarchar(10) NULL,
    reason nvarchar(100) NULL,
    restow bit NULL,
    scn nvarchar(10) NULL,
    shortOut bit NULL,
    size int NULL,
    stowage_pos nvarchar(10) NULL,
    temperature float NULL,
    tonnage float NULL,
    transhipment bit NULL,
    unno nvarchar(20) NULL,
    PRIMARY KEY (refno, containerno)
);
GO

CREATE TABLE gatepass (
    gatepassno nvarchar(10) NOT NULL,
    checkby nvarchar(10) NULL,
    checkedin bit NULL,
    checkinOn datetime NULL,
    contAgent nvarchar(10) NULL,
    containerno nvarchar(17) NULL,
    contstatus nvarchar(3) NULL,
    custregno nvarchar(30) NULL,
    cycleno nvarchar(10) NULL,
    dateInOutfrCy datetime NULL,
    dateissue datetime NULL,
    dgclass nvarchar(10) NULL,
    driver nvarchar(50) NULL,
    drivernric nvarchar(20) NULL,
    expiry datetime NULL,
    gateType nvarchar(3) NULL,
    haulier nvarchar(10) NULL,
    iid_refno nvarchar(30) NULL,
    imo nvarchar(10) NULL,
    inoutwardno nvarchar(10) NULL,
    jobStatus nvarchar(1) NULL,
    location nvarchar(10) NULL,
    Operator nvarchar(10) NULL,
    remark nvarchar(50) NULL,
    scn nvarchar(10) NULL,
    sealno nvarchar(30) NULL,
    shipAgent nvarchar(10) NULL,
    size int NULL,
    tonnage float NULL,
    trader nvarchar(50) NULL,
    trailer_1 nvarchar(10) NULL,
    trailer_2 nvarchar(10) NULL,
    unno nvarchar(10) NULL,
    PRIMARY KEY (gatepassno)
);
GO

CREATE TABLE importhdr (
    refno nvarchar(20) NOT NULL,
    SCN nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    submitOn datetime NULL,
    PRIMARY KEY (refno)
);
GO

CREATE TABLE ImportItem (
    refno nvarchar(20) NULL,
    scn nvarchar(10) NULL,
    unloaded bit NULL,
    contAgent nvarchar(10) NULL,
    containerno nvarchar(17) NULL,
    contStatus nvarchar(3) NULL,
    contType nvarchar(2) NULL,
    custom bit NULL,
    disc_seq int NULL,
    importer nvarchar(50) NULL,
    Operator nvarchar(10) NULL,
    restow bit NULL,
    ship_stow nvarchar(10) NULL,
    size int NULL,
    stowage_pos nvarchar(10) NULL,
    tonnage float NULL,
    transhipment bit NULL
);
GO

CREATE TABLE Stuffhdr (
    exporter nvarchar(50) NULL,
    refno nvarchar(20) NULL,
    requiredon datetime NULL,
    scn nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    submiton datetime NULL,
    completed bit NULL
);
GO

CREATE TABLE Stuffitem (
    containerno nvarchar(17) NULL,
    refno nvarchar(20) NULL,
    scn nvarchar(10) NULL,
    cargoDesc nvarchar(50) NULL,
    cargotype nvarchar(10) NULL,
    iedno nvarchar(15) NULL,
    Marking nvarchar(100) NULL,
    measurement float NULL,
    nopackage int NULL,
    packunit nvarchar(3) NULL,
    size int NULL,
    tonnage float NULL
);
GO

CREATE TABLE unstuffhdr (
    importer nvarchar(50) NULL,
    refno nvarchar(20) NULL,
    requiredon datetime NULL,
    scn nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    submiton datetime NULL,
    completed bit NULL
);
GO

CREATE TABLE unstuffitem (
    refno nvarchar(20) NULL,
    scn nvarchar(10) NULL,
    size int NULL,
    cargoDesc nvarchar(50) NULL,
    cargotype nvarchar(10) NULL,
    containerno nvarchar(17) NULL,
    Marking nvarchar(100) NULL,
    measurement float NULL,
    nopackage int NULL,
    packinglistno nvarchar(15) NULL,
    packunit nvarchar(3) NULL,
    tonnage float NULL
);
GO
