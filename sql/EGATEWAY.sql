-- EGATEWAY: schema for the database reached through PortSqlMethod.sqlEGateway
-- (appSettings GWServer/GWDb/GWUser/GWPwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

CREATE TABLE apply_change_status_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_co nvarchar(35) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    change_status nvarchar(10) NULL,
    charge_to_acct nvarchar(10) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    payment_mode nvarchar(2) NULL,
    refNo nvarchar(20) NULL,
    required_on datetime NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_change_status_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_no nvarchar(20) NOT NULL,
    cargo_code nvarchar(4) NULL,
    cargo_desc nvarchar(50) NULL,
    receiver nvarchar(50) NULL,
    weight float NULL,
    weight_unit nvarchar(3) NULL,
    PRIMARY KEY (own_refNo, cont_no)
);
GO

CREATE TABLE apply_cont_inspect_fumigate (
    own_refNo nvarchar(20) NOT NULL,
    cargo_owner nvarchar(35) NULL,
    fumigate_at nvarchar(35) NULL,
    fumigate_by nvarchar(35) NULL,
    fumigate_on datetime NULL,
    Reason nvarchar(250) NULL,
    ref_no nvarchar(35) NULL,
    request_by nvarchar(35) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_cont_inspect_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_co nvarchar(35) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    reason nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    req_type nvarchar(2) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn nvarchar(4) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_cont_inspect_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_no nvarchar(20) NOT NULL,
    cargo_desc nvarchar(35) NULL,
    RegNo nvarchar(20) NULL,
    RegOn datetime NULL,
    req_type nvarchar(2) NULL,
    SCN nvarchar(4) NULL,
    PRIMARY KEY (own_refNo, cont_no)
);
GO

CREATE TABLE apply_cont_inspect_open (
    own_refNo nvarchar(20) NOT NULL,
    cargo_owner nvarchar(35) NULL,
    Reason nvarchar(250) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_cont_inspect_pretrip (
    own_refNo nvarchar(20) NOT NULL,
    Haulier nvarchar(35) NULL,
    Reason nvarchar(250) NULL,
    Request_fr datetime NULL,
    Request_to datetime NULL,
    Temperature int NULL,
    Temperature_type nvarchar(1) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_cont_inspect_transfer (
    own_refNo nvarchar(20) NOT NULL,
    fr_yard nvarchar(5) NULL,
    Reason nvarchar(250) NULL,
    to_yard nvarchar(5) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_cont_inspect_weight (
    own_refNo nvarchar(20) NOT NULL,
    Export_code nvarchar(5) NULL,
    Reason nvarchar(250) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_export_booking_cargo (
    own_refNo nvarchar(20) NOT NULL,
    cargo_class nvarchar(10) NULL,
    cargo_type_code nvarchar(6) NULL,
    cargo_type_desc nvarchar(50) NULL,
    cargo_remark nvarchar(70) NULL
);
GO

CREATE TABLE apply_export_booking_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_co nvarchar(35) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    con_addr nvarchar(100) NULL,
    consignee nvarchar(35) NULL,
    destination nvarchar(100) NULL,
    e_doc bit NULL,
    ex_addr nvarchar(100) NULL,
    ex_type nvarchar(1) NULL,
    exporter nvarchar(35) NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    ied_no nvarchar(20) NULL,
    k2_regNo nvarchar(20) NULL,
    k2_regOn datetime NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    vsl_id nvarchar(15) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_export_booking_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_no nvarchar(17) NOT NULL,
    RegNo nvarchar(10) NULL,
    RegOn datetime NULL,
    scn nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, cont_no)
);
GO

CREATE TABLE apply_gatepass_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_co nvarchar(35) NULL,
    applicant_ic nvarchar(15) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    boxOperator nvarchar(10) NULL,
    boxOperator_name nvarchar(50) NULL,
    cont_No nvarchar(20) NULL,
    cont_remark nvarchar(250) NULL,
    cont_seal nvarchar(20) NULL,
    cont_size nvarchar(2) NULL,
    cont_status nvarchar(3) NULL,
    cont_type nvarchar(2) NULL,
    cont_weight float NULL,
    cont_weight_unit nvarchar(3) NULL,
    ContAgent nvarchar(10) NULL,
    ContAgent_name nvarchar(50) NULL,
    driver nvarchar(50) NULL,
    driverIC nvarchar(20) NULL,
    e_doc bit NULL,
    eir_no nvarchar(10) NULL,
    expiry_on datetime NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    gp_type nvarchar(1) NULL,
    haulier nvarchar(35) NULL,
    Haulier_name nvarchar(50) NULL,
    in_out nvarchar(1) NULL,
    in_out_on datetime NULL,
    note nvarchar(250) NULL,
    ref_iid nvarchar(20) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    smk_regNo nvarchar(20) NULL,
    snrf nvarchar(45) NULL,
    trailer_1 nvarchar(10) NULL,
    trailer_2 nvarchar(10) NULL,
    user_id nvarchar(14) NULL,
    yard_location nvarchar(10) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_gatepass_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_view_code varchar(1) NOT NULL,
    cont_part_code nvarchar(3) NOT NULL,
    cont_part_status nvarchar(2) NULL,
    PRIMARY KEY (own_refNo, cont_view_code, cont_part_code)
);
GO

CREATE TABLE apply_scn (
    own_refNo nvarchar(20) NOT NULL,
    acc_holder_code nvarchar(10) NULL,
    applicant nvarchar(50) NULL,
    applicant_ic nvarchar(15) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    arrival_port nvarchar(5) NULL,
    cancel bit NULL,
    cust_agent_code nvarchar(6) NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    dg_on_board bit NULL,
    disc_dwt float NULL,
    disc_mwt float NULL,
    disc_remark nvarchar(250) NULL,
    e_doc bit NULL,
    entry_id nvarchar(10) NULL,
    entry_point nvarchar(3) NULL,
    final_call nvarchar(5) NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    int_sa_code nvarchar(4) NULL,
    internal_scn nvarchar(10) NULL,
    last_call nvarchar(5) NULL,
    latest bit NULL,
    load_dwt float NULL,
    load_mwt float NULL,
    load_remark nvarchar(250) NULL,
    next_call nvarchar(5) NULL,
    refNo nvarchar(20) NULL,
    reg_port nvarchar(50) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    snrf nvarchar(45) NULL,
    source nvarchar(4) NULL,
    station nvarchar(3) NULL,
    user_id nvarchar(14) NULL,
    voy_no nvarchar(10) NULL,
    vsl_id nvarchar(5) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_scn_cargo (
    own_refNo nvarchar(20) NOT NULL,
    cargo_code nvarchar(4) NOT NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_remark nvarchar(50) NULL,
    cargo_type nvarchar(50) NULL,
    decl_disc_45 float NULL,
    decl_disc_dwt float NULL,
    decl_disc_mwt float NULL,
    decl_load_45 float NULL,
    decl_load_dwt float NULL,
    decl_load_mwt float NULL,
    dg_code nvarchar(50) NULL,
    disc_owner nvarchar(35) NULL,
    is_dg bit NULL,
    load_owner nvarchar(35) NULL,
    rgo_type_code nvarchar(4) NULL,
    PRIMARY KEY (own_refNo, cargo_code)
);
GO

CREATE TABLE apply_scn_cargo_dtls (
    own_refNo nvarchar(20) NOT NULL,
    cargo_code nvarchar(4) NOT NULL,
    rgo_type_code nvarchar(4) NOT NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_remark nvarchar(50) NULL,
    cargo_type nvarchar(50) NULL,
    decl_disc_45 float NULL,
    decl_disc_dwt float NULL,
    decl_disc_mwt float NULL,
    decl_load_45 float NULL,
    decl_load_dwt float NULL,
    decl_load_mwt float NULL,
    disc_m3 float NULL,
    internal_scn nvarchar(10) NULL,
    load_m3 float NULL,
    scn_no nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, cargo_code, rgo_type_code)
);
GO

CREATE TABLE apply_scn_partner (
    own_refNo nvarchar(20) NOT NULL,
    type nvarchar(1) NOT NULL,
    add1 nvarchar(50) NULL,
    add2 nvarchar(50) NULL,
    add3 nvarchar(50) NULL,
    add4 nvarchar(50) NULL,
    authCode nvarchar(14) NULL,
    code nvarchar(14) NULL,
    faxNo nvarchar(50) NULL,
    name nvarchar(50) NULL,
    telNo nvarchar(50) NULL,
    PRIMARY KEY (own_refNo, type)
);
GO

CREATE TABLE apply_scn_port_oprt (
    own_refNo nvarchar(20) NOT NULL,
    port_operator nvarchar(6) NOT NULL,
    along_site datetime NULL,
    ata datetime NULL,
    atd datetime NULL,
    berth_no nvarchar(5) NULL,
    cust_resp_ata varchar(max) NULL,
    cust_resp_atd varchar(max) NULL,
    cust_resp_etd varchar(max) NULL,
    cust_resp_scn varchar(max) NULL,
    eta datetime NULL,
    etd datetime NULL,
    tugboat_Code nvarchar(5) NULL,
    PRIMARY KEY (own_refNo, port_operator)
);
GO

CREATE TABLE apply_scn_vsl (
    own_refNo nvarchar(20) NOT NULL,
    afterBerth float NULL,
    afterBerth_unit nvarchar(3) NULL,
    beam float NULL,
    beam_unit nvarchar(3) NULL,
    berthDraft float NULL,
    berthDraft_unit nvarchar(3) NULL,
    call_sign nvarchar(10) NULL,
    capacity float NULL,
    capacity_unit nvarchar(3) NULL,
    conference nvarchar(3) NULL,
    consortium nvarchar(3) NULL,
    disp float NULL,
    disp_unit nvarchar(3) NULL,
    dwt float NULL,
    dwt_unit nvarchar(3) NULL,
    grt float NULL,
    grt_unit nvarchar(3) NULL,
    loa float NULL,
    loa_unit nvarchar(3) NULL,
    nationality nvarchar(3) NULL,
    nrt float NULL,
    nrt_unit nvarchar(3) NULL,
    reg_date datetime NULL,
    reg_port nvarchar(5) NULL,
    ship_class nvarchar(2) NULL,
    ship_flag nvarchar(3) NULL,
    ship_sub_type nvarchar(2) NULL,
    ship_type nvarchar(2) NULL,
    stdDraft float NULL,
    stdDraft_unit nvarchar(3) NULL,
    tugboat_id1 nvarchar(5) NULL,
    tugboat_id2 nvarchar(5) NULL,
    tugboat_id3 nvarchar(5) NULL,
    voyno nvarchar(10) NULL,
    vsl_id nvarchar(5) NULL,
    year_build int NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_shift_cargo_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_co nvarchar(35) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(13) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(4) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_shift_cargo_itm (
    own_refNo nvarchar(20) NOT NULL,
    type_of_cargo nvarchar(6) NOT NULL,
    deck nvarchar(6) NULL,
    machine_needed nvarchar(250) NULL,
    qty_shift float NULL,
    shift_category nvarchar(2) NULL,
    shift_date datetime NULL,
    PRIMARY KEY (own_refNo, type_of_cargo)
);
GO

CREATE TABLE apply_shift_cargo_machine (
    own_refNo nvarchar(20) NOT NULL,
    type_of_cargo nvarchar(6) NOT NULL,
    machine_code nvarchar(10) NOT NULL,
    PRIMARY KEY (own_refNo, type_of_cargo, machine_code)
);
GO

CREATE TABLE apply_shifting_vsl (
    own_refNo nvarchar(20) NOT NULL,
    applicant nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    metreAhead int NULL,
    metreAstern int NULL,
    new_berth nvarchar(10) NULL,
    new_endMark int NULL,
    new_startMark int NULL,
    old_berth nvarchar(10) NULL,
    old_endMark int NULL,
    old_startMark int NULL,
    refNo nvarchar(20) NULL,
    Remark nvarchar(250) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(4) NULL,
    shifting_date datetime NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_vsl (
    own_refNo nvarchar(20) NOT NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    acc_holder_code nvarchar(10) NULL,
    applicant_ic nvarchar(15) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    call_sign nvarchar(10) NULL,
    cancel bit NULL,
    conference nvarchar(3) NULL,
    conference_name nvarchar(50) NULL,
    consortium nvarchar(3) NULL,
    consortium_name nvarchar(50) NULL,
    conveyance_type nvarchar(1) NULL,
    date_add datetime NULL,
    date_update datetime NULL,
    e_doc bit NULL,
    entry_id nvarchar(10) NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    latest bit NULL,
    nationality nvarchar(3) NULL,
    reg_date datetime NULL,
    reg_port nvarchar(5) NULL,
    route nvarchar(5) NULL,
    ship_class nvarchar(2) NULL,
    ship_flag nvarchar(3) NULL,
    ship_line nvarchar(3) NULL,
    ship_line_name nvarchar(50) NULL,
    ship_sub_type nvarchar(2) NULL,
    ship_type nvarchar(2) NULL,
    SNRF nvarchar(45) NULL,
    user_Id nvarchar(14) NULL,
    vsl_id nvarchar(15) NULL,
    vsl_name nvarchar(50) NULL,
    vsl_type nvarchar(1) NULL,
    year_build int NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_vsl_measure (
    own_refNo nvarchar(20) NOT NULL,
    afterBerth float NULL,
    afterBerth_unit nvarchar(3) NULL,
    beam float NULL,
    beam_unit nvarchar(3) NULL,
    berthDraft float NULL,
    berthDraft_unit nvarchar(3) NULL,
    capacity float NULL,
    capacity_unit nvarchar(3) NULL,
    disp float NULL,
    disp_unit nvarchar(3) NULL,
    dwt float NULL,
    dwt_unit nvarchar(3) NULL,
    grt float NULL,
    grt_unit nvarchar(3) NULL,
    loa float NULL,
    loa_unit nvarchar(3) NULL,
    nrt float NULL,
    nrt_unit nvarchar(3) NULL,
    speed float NULL,
    speed_unit nvarchar(3) NULL,
    stdDraft float NULL,
    stdDraft_unit nvarchar(3) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE apply_vsl_partner (
    own_refNo nvarchar(20) NOT NULL,
    type nvarchar(1) NOT NULL,
    add1 nvarchar(50) NULL,
    add2 nvarchar(50) NULL,
    add3 nvarchar(50) NULL,
    add4 nvarchar(50) NULL,
    authCode nvarchar(14) NULL,
    code nvarchar(14) NULL,
    faxNo nvarchar(50) NULL,
    name nvarchar(50) NULL,
    telNo nvarchar(50) NULL,
    PRIMARY KEY (own_refNo, type)
);
GO

CREATE TABLE book_berth (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    disc_qty float NULL,
    disc_unit nvarchar(3) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    load_qty float NULL,
    load_unit nvarchar(3) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    request_berth nvarchar(5) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    special_request nvarchar(250) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_food_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    book_date datetime NULL,
    charge_to_acct nvarchar(10) NULL,
    custom_reg_no nvarchar(20) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(6) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    ttl_ton float NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_food_itm (
    own_refNo nvarchar(20) NOT NULL,
    opt_type nvarchar(1) NOT NULL,
    shift nvarchar(1) NOT NULL,
    remark nvarchar(250) NULL,
    required_amt float NULL,
    required_on datetime NULL,
    required_unit nvarchar(3) NULL,
    PRIMARY KEY (own_refNo, opt_type, shift)
);
GO

CREATE TABLE book_gang_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    charge_to_acct nvarchar(10) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    internal_scn nvarchar(10) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(14) NULL,
    scn_no nvarchar(10) NULL,
    snrf nvarchar(45) NULL,
    tally_clerk nvarchar(14) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_gang_itm (
    own_refNo nvarchar(20) NOT NULL,
    opt_type nvarchar(2) NOT NULL,
    stevedore nvarchar(14) NOT NULL,
    shift nvarchar(1) NOT NULL,
    required_on datetime NOT NULL,
    deleted bit NULL,
    internal_scn nvarchar(10) NULL,
    no_of_gang int NULL,
    remark nvarchar(250) NULL,
    scn_no nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, opt_type, stevedore, shift, required_on)
);
GO

-- keyed by own_refNo (internal_scn and scn_no also ride in the delete procedure, but internal_scn can be empty)
CREATE TABLE book_machine_hdr (
    own_refNo nvarchar(20) NOT NULL,
    internal_scn nvarchar(10) NULL,
    scn_no nvarchar(10) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    book_date datetime NULL,
    charge_to_acct nvarchar(10) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(6) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_machine_itm (
    own_refNo nvarchar(20) NOT NULL,
    type nvarchar(1) NOT NULL,
    equipment nvarchar(10) NOT NULL,
    location nvarchar(35) NULL,
    remark nvarchar(250) NULL,
    required_no int NULL,
    used_from datetime NULL,
    used_to datetime NULL,
    PRIMARY KEY (own_refNo, type, equipment)
);
GO

CREATE TABLE book_otherSer_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    berth nvarchar(8) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_otherSer_itm (
    own_refNo nvarchar(20) NOT NULL,
    ServiceType nvarchar(10) NOT NULL,
    PPS nvarchar(20) NOT NULL,
    endTime nvarchar(10) NULL,
    location nvarchar(5) NULL,
    Quantity float NULL,
    Quantity_unit nvarchar(3) NULL,
    requestDate datetime NULL,
    resquestBy nvarchar(10) NULL,
    SerRemark nvarchar(35) NULL,
    startTime nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, ServiceType, PPS)
);
GO

CREATE TABLE book_otl_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(10) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    berth nvarchar(8) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_OTL_itm (
    own_refNo nvarchar(20) NOT NULL,
    cargoType nvarchar(4) NOT NULL,
    OTL_No nvarchar(20) NULL,
    remark nvarchar(35) NULL,
    requestBy nvarchar(50) NULL,
    requestDate datetime NULL,
    volume float NULL,
    PRIMARY KEY (own_refNo, cargoType)
);
GO

CREATE TABLE book_pilotage (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    book_date datetime NULL,
    charge_to_acct nvarchar(10) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    movement_type nvarchar(6) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    remark nvarchar(250) NULL,
    required_on datetime NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(6) NULL,
    scn_no nvarchar(5) NULL,
    service_type nvarchar(3) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_simultaneous_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    berth nvarchar(8) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(4) NULL,
    snrf nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    vsl_id nvarchar(15) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_simultaneous_itm (
    own_refNo nvarchar(20) NOT NULL,
    sdl_no nvarchar(20) NOT NULL,
    cargo_type nvarchar(4) NOT NULL,
    opt_type bit NOT NULL,
    chemical bit NULL,
    remark nvarchar(250) NULL,
    requested_by nvarchar(10) NULL,
    requested_on datetime NULL,
    volume float NULL,
    PRIMARY KEY (own_refNo, sdl_no, cargo_type, opt_type)
);
GO

CREATE TABLE book_water_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    book_date datetime NULL,
    charge_to_acct nvarchar(10) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(6) NULL,
    scn_no nvarchar(4) NULL,
    service_type nvarchar(1) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE book_water_itm (
    own_refNo nvarchar(20) NOT NULL,
    opt_type nvarchar(1) NOT NULL,
    shift nvarchar(1) NOT NULL,
    remark nvarchar(250) NULL,
    required_amt float NULL,
    required_on datetime NULL,
    required_unit nvarchar(3) NULL,
    PRIMARY KEY (own_refNo, opt_type, shift)
);
GO

-- reference data for the EDI jobs: internalcode = apply_scn_vsl.ship_type -> customs code
CREATE TABLE CustomShipType (
    code nvarchar(8) NULL,
    internalcode nvarchar(2) NULL
);
GO

-- prefix/format per document type (seeded below) for GetNewDocRefNo
CREATE TABLE document (
    doc_id nvarchar(3) NOT NULL,
    ref_format nvarchar(10) NULL,
    ref_prefix nvarchar(3) NULL,
    PRIMARY KEY (doc_id)
);
GO

-- written by eGWSqlMethod.SaveIncoming, status set by every Process*.UpdateIncomingStatus
CREATE TABLE incoming (
    own_refno nvarchar(20) NOT NULL,
    refNo nvarchar(12) NULL,
    roc_no varchar(14) NULL,
    user_id varchar(14) NULL,
    agency_name nvarchar(50) NULL,
    apply_on datetime NULL,
    doc_type nvarchar(3) NULL,
    file_name nvarchar(50) NULL,
    file_type nvarchar(1) NULL,
    from_id varchar(13) NULL,
    recv_on datetime NULL,
    snrf nvarchar(30) NULL,
    status nvarchar(1) NULL,
    PRIMARY KEY (own_refno)
);
GO

CREATE TABLE IncomingError (
    own_refNo nvarchar(20) NOT NULL,
    agency_Name nvarchar(50) NULL,
    apply_date datetime NULL,
    doc_type nvarchar(3) NULL,
    enough_info bit NULL,
    err_descr varchar(max) NULL,
    file_name nvarchar(50) NULL,
    from_id nvarchar(13) NULL,
    notify_sender bit NULL,
    recv_on datetime NULL,
    refNo nvarchar(12) NULL,
    roc_no nvarchar(14) NULL,
    snrf nvarchar(30) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE ins_craneseq_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    no_of_crane int NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE ins_craneseq_itm (
    own_refNo nvarchar(20) NOT NULL,
    itm_index int NOT NULL,
    bay nvarchar(10) NULL,
    con_20 int NULL,
    con_40 int NULL,
    con_45 int NULL,
    cont_remark nvarchar(50) NULL,
    cont_total int NULL,
    trx_type nvarchar(1) NULL,
    PRIMARY KEY (own_refNo, itm_index)
);
GO

CREATE TABLE ins_skeload_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE ins_skeload_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_no nvarchar(17) NOT NULL,
    cont_height float NULL,
    cont_operator_code nvarchar(10) NULL,
    cont_operator_desc nvarchar(50) NULL,
    cont_remark nvarchar(50) NULL,
    cont_size nvarchar(2) NULL,
    cont_status nvarchar(3) NULL,
    cont_ton float NULL,
    cont_type nvarchar(2) NULL,
    cont_width float NULL,
    exporter nvarchar(35) NULL,
    load_seq int NULL,
    stowage_pos nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, cont_no)
);
GO

CREATE TABLE Ins_skidisc_hdr (
    own_refNo nvarchar(20) NOT NULL,
    refNo nvarchar(20) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(10) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    roc_no nvarchar(14) NULL,
    SNRF nvarchar(45) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE Ins_skidisc_itm (
    own_refNo nvarchar(20) NOT NULL,
    cont_no nvarchar(17) NOT NULL,
    cont_height float NULL,
    cont_operator_code nvarchar(10) NULL,
    cont_operator_desc nvarchar(50) NULL,
    cont_size nvarchar(3) NULL,
    cont_status nvarchar(3) NULL,
    cont_ton float NULL,
    cont_type nvarchar(2) NULL,
    cont_width float NULL,
    disc_seq int NULL,
    importer nvarchar(35) NULL,
    ship_stow nvarchar(10) NULL,
    stowage_pos nvarchar(10) NULL,
    PRIMARY KEY (own_refNo, cont_no)
);
GO

CREATE TABLE ins_stuff_hdr (
    own_refNo nvarchar(20) NOT NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    consignee nvarchar(35) NULL,
    destination nvarchar(5) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    refNo nvarchar(20) NULL,
    roc_no nvarchar(14) NULL,
    sa nvarchar(4) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    stuff_date datetime NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE ins_stuff_itm (
    own_refNo nvarchar(20) NOT NULL,
    cargo_itm int NOT NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_mark nvarchar(70) NULL,
    cargo_type nvarchar(20) NULL,
    cont_no nvarchar(35) NULL,
    cont_remark nvarchar(50) NULL,
    cont_size nvarchar(3) NULL,
    ied_no nvarchar(20) NULL,
    m3 float NULL,
    package_qty float NULL,
    package_unit nvarchar(3) NULL,
    ton float NULL,
    PRIMARY KEY (own_refNo, cargo_itm)
);
GO

CREATE TABLE Ins_unstuff_hdr (
    own_refNo nvarchar(20) NOT NULL,
    refNo nvarchar(20) NULL,
    sa nvarchar(4) NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    apply_on datetime NULL,
    apply_remark nvarchar(250) NULL,
    apply_status nvarchar(1) NULL,
    approve_by nvarchar(10) NULL,
    approve_on datetime NULL,
    approve_remark nvarchar(250) NULL,
    approve_status nvarchar(1) NULL,
    consignee nvarchar(35) NULL,
    destination nvarchar(5) NULL,
    e_doc bit NULL,
    from_glex bit NULL,
    from_id nvarchar(14) NULL,
    note nvarchar(250) NULL,
    roc_no nvarchar(14) NULL,
    scn_no nvarchar(10) NULL,
    SNRF nvarchar(45) NULL,
    unstuff_date datetime NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo)
);
GO

CREATE TABLE Ins_unstuff_itm (
    own_refNo nvarchar(20) NOT NULL,
    cargo_itm int NOT NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_mark nvarchar(70) NULL,
    cargo_type nvarchar(20) NULL,
    cont_no nvarchar(35) NULL,
    cont_remark nvarchar(50) NULL,
    cont_size nvarchar(3) NULL,
    m3 float NULL,
    package_qty float NULL,
    package_unit nvarchar(3) NULL,
    pl_no nvarchar(20) NULL,
    ton float NULL,
    PRIMARY KEY (own_refNo, cargo_itm)
);
GO

-- boat, pipeline, tanker are named by the adapter refresh text only
CREATE TABLE master_book_food_hdr (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    book_date datetime NULL,
    sa nvarchar(4) NULL,
    boat bit NULL,
    charge_to_acc nvarchar(10) NULL,
    custom_reg_no nvarchar(20) NULL,
    pipeline bit NULL,
    tanker bit NULL,
    ttl_ton float NULL,
    PRIMARY KEY (refNo, scn)
);
GO

CREATE TABLE master_book_food_itm (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    oprt_type nvarchar(2) NOT NULL,
    shift nvarchar(1) NOT NULL,
    book_date datetime NULL,
    remark nvarchar(250) NULL,
    request_amt float NULL,
    request_unit nvarchar(3) NULL,
    PRIMARY KEY (refNo, scn, oprt_type, shift)
);
GO

CREATE TABLE master_book_gang_hdr (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    book_date datetime NULL,
    charge_to_acc nvarchar(10) NULL,
    sa nvarchar(4) NULL,
    tally_clerk nvarchar(10) NULL,
    PRIMARY KEY (refNo, scn)
);
GO

CREATE TABLE master_book_gang_itm (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    oprt_type nvarchar(2) NOT NULL,
    gang_co nvarchar(6) NOT NULL,
    shift nvarchar(1) NOT NULL,
    book_date datetime NULL,
    no_of_gang int NULL,
    remark nvarchar(250) NULL,
    PRIMARY KEY (refNo, scn, oprt_type, gang_co, shift)
);
GO

CREATE TABLE master_book_machine_hdr (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    book_date datetime NULL,
    charge_to_acc nvarchar(10) NULL,
    sa nvarchar(4) NULL,
    PRIMARY KEY (refNo, scn)
);
GO

CREATE TABLE master_book_machine_itm (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    type nvarchar(1) NOT NULL,
    equipment nvarchar(10) NOT NULL,
    book_date datetime NULL,
    location nvarchar(35) NULL,
    remark nvarchar(250) NULL,
    required_no int NULL,
    used_from datetime NULL,
    used_to datetime NULL,
    PRIMARY KEY (refNo, scn, type, equipment)
);
GO

CREATE TABLE master_book_pilotage (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    book_date datetime NULL,
    charge_to_acc nvarchar(10) NULL,
    movement_type nvarchar(6) NULL,
    sa nvarchar(4) NULL,
    service_type nvarchar(3) NULL,
    PRIMARY KEY (refNo, scn)
);
GO

CREATE TABLE master_book_water_hdr (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    book_date datetime NULL,
    charge_to_acc nvarchar(10) NULL,
    sa nvarchar(4) NULL,
    water_service nvarchar(1) NULL,
    PRIMARY KEY (refNo, scn)
);
GO

CREATE TABLE master_book_water_itm (
    refNo nvarchar(20) NOT NULL,
    scn nvarchar(4) NOT NULL,
    oprt_type nvarchar(2) NOT NULL,
    shift nvarchar(1) NOT NULL,
    book_date datetime NULL,
    remark nvarchar(250) NULL,
    request_amt float NULL,
    request_unit nvarchar(3) NULL,
    PRIMARY KEY (refNo, scn, oprt_type, shift)
);
GO

CREATE TABLE master_scn (
    scn_no nvarchar(10) NOT NULL,
    along_site datetime NULL,
    ata datetime NULL,
    atd datetime NULL,
    berth_no nvarchar(5) NULL,
    conference nvarchar(3) NULL,
    consortium nvarchar(3) NULL,
    disc_dwt float NULL,
    disc_mwt float NULL,
    disc_remark nvarchar(250) NULL,
    displwt float NULL,
    draft float NULL,
    dwt float NULL,
    eta datetime NULL,
    etd datetime NULL,
    expected_berth nvarchar(5) NULL,
    expected_berth_mark_end int NULL,
    expected_berth_mark_start int NULL,
    final_port nvarchar(5) NULL,
    grt float NULL,
    internal_scn nvarchar(10) NULL,
    last_port nvarchar(5) NULL,
    loa float NULL,
    load_dwt float NULL,
    load_mwt float NULL,
    load_remark nvarchar(250) NULL,
    load_sa nvarchar(4) NULL,
    next_port nvarchar(5) NULL,
    nrt float NULL,
    sa nvarchar(4) NULL,
    ship_class nvarchar(2) NULL,
    ship_flag nvarchar(2) NULL,
    ship_line nvarchar(3) NULL,
    ship_operator nvarchar(1) NULL,
    ship_owner nvarchar(4) NULL,
    ship_sub_type nvarchar(2) NULL,
    ship_type nvarchar(2) NULL,
    station varchar(3) NULL,
    stevedore nvarchar(5) NULL,
    tally_clerk nvarchar(5) NULL,
    tugboat_id nvarchar(5) NULL,
    tugboat_id2 nvarchar(5) NULL,
    tugboat_id3 nvarchar(5) NULL,
    update_by nvarchar(10) NULL,
    update_on datetime NULL,
    voy_no nvarchar(10) NULL,
    vsl_id nvarchar(5) NULL,
    vsl_name nvarchar(50) NULL,
    PRIMARY KEY (scn_no)
);
GO

CREATE TABLE master_scn_cargo1 (
    scn_no nvarchar(10) NOT NULL,
    cargo_code nvarchar(4) NOT NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_remark nvarchar(50) NULL,
    cargo_type nvarchar(50) NULL,
    decl_disc_45 float NULL,
    decl_disc_dwt float NULL,
    decl_disc_mwt float NULL,
    decl_load_45 float NULL,
    decl_load_dwt float NULL,
    decl_load_mwt float NULL,
    dg_code nvarchar(50) NULL,
    disc_owner nvarchar(35) NULL,
    is_dg bit NULL,
    load_owner nvarchar(35) NULL,
    rgo_type_code nvarchar(4) NULL,
    PRIMARY KEY (scn_no, cargo_code)
);
GO

-- internal_scn is filled after the insert (ProcessScn), so it is kept out of the key
CREATE TABLE master_scn_cargo_dtls (
    scn_no nvarchar(10) NOT NULL,
    cargo_code nvarchar(4) NOT NULL,
    rgo_type_code nvarchar(4) NOT NULL,
    internal_scn nvarchar(10) NULL,
    cargo_desc nvarchar(50) NULL,
    cargo_remark nvarchar(50) NULL,
    cargo_type nvarchar(50) NULL,
    decl_disc_45 float NULL,
    decl_disc_dwt float NULL,
    decl_disc_mwt float NULL,
    decl_load_45 float NULL,
    decl_load_dwt float NULL,
    decl_load_mwt float NULL,
    PRIMARY KEY (scn_no, cargo_code, rgo_type_code)
);
GO

CREATE TABLE master_scn_partner (
    scn_no nvarchar(10) NOT NULL,
    type nvarchar(1) NOT NULL,
    add1 nvarchar(50) NULL,
    add2 nvarchar(50) NULL,
    add3 nvarchar(50) NULL,
    add4 nvarchar(50) NULL,
    authCode nvarchar(14) NULL,
    code nvarchar(14) NULL,
    faxNo nvarchar(50) NULL,
    name nvarchar(50) NULL,
    telNo nvarchar(50) NULL,
    PRIMARY KEY (scn_no, type)
);
GO

CREATE TABLE master_vessel (
    vsl_id nvarchar(15) NOT NULL,
    acc_holder nvarchar(10) NULL,
    afterBerth float NULL,
    afterBerth_unit nvarchar(3) NULL,
    beam float NULL,
    beam_unit nvarchar(3) NULL,
    berthDraft float NULL,
    berthDraft_unit nvarchar(3) NULL,
    call_sign nvarchar(10) NULL,
    capacity float NULL,
    capacity_unit nvarchar(3) NULL,
    conference nvarchar(3) NULL,
    consortium nvarchar(3) NULL,
    conveyance_type nvarchar(1) NULL,
    disp float NULL,
    disp_unit nvarchar(3) NULL,
    dwt float NULL,
    dwt_unit nvarchar(3) NULL,
    grt float NULL,
    grt_unit nvarchar(3) NULL,
    loa float NULL,
    loa_unit nvarchar(3) NULL,
    nationality nvarchar(3) NULL,
    nrt float NULL,
    nrt_unit nvarchar(3) NULL,
    reg_date datetime NULL,
    reg_port nvarchar(5) NULL,
    ship_class nvarchar(2) NULL,
    ship_flag nvarchar(3) NULL,
    ship_line nvarchar(3) NULL,
    ship_sub_type nvarchar(2) NULL,
    ship_type nvarchar(2) NULL,
    speed float NULL,
    speed_unit nvarchar(3) NULL,
    stdDraft float NULL,
    stdDraft_unit nvarchar(3) NULL,
    vsl_name nvarchar(50) NULL,
    vsl_type nvarchar(1) NULL,
    year_build int NULL,
    PRIMARY KEY (vsl_id)
);
GO

CREATE TABLE Outgoing (
    own_refNo nvarchar(20) NOT NULL,
    doc_type nvarchar(3) NOT NULL,
    file_type nvarchar(1) NOT NULL,
    to_mailbox nvarchar(13) NOT NULL,
    agency_name nvarchar(50) NULL,
    apply_on datetime NULL,
    edi_counter nvarchar(10) NULL,
    file_generated bit NULL,
    file_name nvarchar(50) NULL,
    first_send_on datetime NULL,
    refNo nvarchar(12) NULL,
    retry int NULL,
    retry_send_on datetime NULL,
    roc_no nvarchar(14) NULL,
    send bit NULL,
    send_err bit NULL,
    snrf nvarchar(20) NULL,
    status_remark varchar(max) NULL,
    user_id nvarchar(14) NULL,
    PRIMARY KEY (own_refNo, doc_type, file_type, to_mailbox)
);
GO

-- single row (seeded below): ScnNo for GetNewSCNNo, ediCounter for the EDI files
CREATE TABLE paraSetting (
    ediCounter bigint NULL,
    ScnNo nvarchar(4) NULL
);
GO

-- rows are created on demand by GetOwnRefNo / GetNewDocRefNo / GetVoyNo (no seed needed)
CREATE TABLE System_Counter (
    type nvarchar(3) NOT NULL,
    mth_count int NOT NULL,
    in_year int NOT NULL,
    counter int NULL,
    PRIMARY KEY (type, mth_count, in_year)
);
GO

CREATE TABLE UserAccess (
    userID nvarchar(10) NOT NULL,
    expiry datetime NULL,
    lb_rights nvarchar(max) NULL,
    mnu_rights nvarchar(max) NULL,
    name nvarchar(35) NULL,
    pwd nvarchar(50) NULL,
    PRIMARY KEY (userID)
);
GO

-- one row per first letter (seeded below) for GetNewVslNo
CREATE TABLE VesselNumber (
    code nvarchar(1) NOT NULL,
    Number bigint NULL,
    PRIMARY KEY (code)
);
GO

-- Xml/WriteSKELoad reads ske_load_hdr; ProcessSKELD writes ins_skeload_hdr
CREATE VIEW ske_load_hdr AS
SELECT own_refNo,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       e_doc,
       from_glex,
       from_id,
       note,
       refNo,
       roc_no,
       sa,
       scn_no,
       SNRF,
       user_id,
       apply_on AS prepared_on
FROM ins_skeload_hdr;
GO

-- Xml/WriteSKIDIsc reads ski_disc_hdr; ProcessSKIDS writes Ins_skidisc_hdr
CREATE VIEW ski_disc_hdr AS
SELECT own_refNo,
       refNo,
       sa,
       scn_no,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       e_doc,
       from_glex,
       from_id,
       note,
       roc_no,
       SNRF,
       user_id,
       apply_on AS prepared_on
FROM Ins_skidisc_hdr;
GO

-- Xml/WriteStuff reads stuff_hdr; ProcessStuff writes ins_stuff_hdr
CREATE VIEW stuff_hdr AS
SELECT own_refNo,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       consignee,
       destination,
       e_doc,
       from_glex,
       from_id,
       note,
       refNo,
       roc_no,
       sa,
       scn_no,
       SNRF,
       stuff_date,
       user_id,
       apply_on AS prepared_on
FROM ins_stuff_hdr;
GO

-- Xml/WriteUnStuff reads unstuff_hdr; ProcessUnstuff writes Ins_unstuff_hdr
CREATE VIEW unstuff_hdr AS
SELECT own_refNo,
       refNo,
       sa,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       consignee,
       destination,
       e_doc,
       from_glex,
       from_id,
       note,
       roc_no,
       scn_no,
       SNRF,
       unstuff_date,
       user_id,
       apply_on AS prepared_on
FROM Ins_unstuff_hdr;
GO

-- Xml/WriteCraneSeq reads crane_seq_hdr; ProcessCraneSeq writes ins_craneseq_hdr
CREATE VIEW crane_seq_hdr AS
SELECT own_refNo,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       e_doc,
       from_glex,
       from_id,
       no_of_crane,
       note,
       refNo,
       roc_no,
       sa,
       scn_no,
       SNRF,
       user_id,
       apply_on AS prepared_on
FROM ins_craneseq_hdr;
GO

-- CompareData/CompareCrane reads Ins_Crane_hdr; ProcessCraneSeq writes ins_craneseq_hdr
CREATE VIEW Ins_Crane_hdr AS
SELECT own_refNo,
       applicant_name,
       applicant_phone,
       apply_on,
       apply_remark,
       apply_status,
       approve_by,
       approve_on,
       approve_remark,
       approve_status,
       e_doc,
       from_glex,
       from_id,
       no_of_crane,
       note,
       refNo,
       roc_no,
       sa,
       scn_no,
       SNRF,
       user_id
FROM ins_craneseq_hdr;
GO

CREATE PROCEDURE sp_DelApplyContStatusHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM apply_change_status_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelApplyContStatusItm
    @Original_own_refNo nvarchar(20),
    @Original_cont_no nvarchar(20) = NULL
AS
BEGIN
    DELETE FROM apply_change_status_itm WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_DelApplyGatepassHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM apply_gatepass_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelApplyGatepassItm
    @Original_cont_part_code nvarchar(3),
    @Original_cont_view_code varchar(1),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM apply_gatepass_itm WHERE own_refNo = @Original_own_refNo AND cont_view_code = @Original_cont_view_code AND cont_part_code = @Original_cont_part_code;
END
GO

CREATE PROCEDURE sp_DelBookBerth
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_berth WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookFoodHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_food_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookFoodItm
    @Original_opt_type nvarchar(1),
    @Original_own_refNo nvarchar(20),
    @Original_shift nvarchar(1)
AS
BEGIN
    DELETE FROM book_food_itm WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND shift = @Original_shift;
END
GO

CREATE PROCEDURE sp_DelBookMachineryHdr
    @Original_internal_scn nvarchar(10),
    @Original_own_refNo nvarchar(20),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM book_machine_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookMachineryItm
    @Original_equipment nvarchar(10),
    @Original_own_refNo nvarchar(20),
    @Original_type nvarchar(1)
AS
BEGIN
    DELETE FROM book_machine_itm WHERE own_refNo = @Original_own_refNo AND type = @Original_type AND equipment = @Original_equipment;
END
GO

CREATE PROCEDURE sp_DelBookPilot
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_pilotage WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookSimultaneousHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_simultaneous_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookSimultaneousItm
    @Original_own_refNo nvarchar(20),
    @Original_cargo_type nvarchar(4) = NULL,
    @Original_opt_type bit = NULL,
    @Original_sdl_no nvarchar(20) = NULL
AS
BEGIN
    DELETE FROM book_simultaneous_itm WHERE own_refNo = @Original_own_refNo AND sdl_no = @Original_sdl_no AND cargo_type = @Original_cargo_type AND opt_type = @Original_opt_type;
END
GO

CREATE PROCEDURE sp_DelBookWaterHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_water_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelBookWaterItm
    @Original_opt_type nvarchar(1),
    @Original_own_refNo nvarchar(20),
    @Original_shift nvarchar(1)
AS
BEGIN
    DELETE FROM book_water_itm WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND shift = @Original_shift;
END
GO

CREATE PROCEDURE sp_DeleteApplySCN
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14) = NULL,
    @user_id nvarchar(14) = NULL,
    @refNo nvarchar(20) = NULL,
    @apply_on datetime = NULL,
    @apply_status nvarchar(1) = NULL,
    @apply_remark nvarchar(250) = NULL,
    @approve_by nvarchar(10) = NULL,
    @approve_on datetime = NULL,
    @approve_status nvarchar(1) = NULL,
    @approve_remark nvarchar(250) = NULL,
    @from_glex bit = NULL,
    @scn_no nvarchar(4) = NULL,
    @internal_scn nvarchar(10) = NULL,
    @int_sa_code nvarchar(4) = NULL,
    @cust_agent_code nvarchar(6) = NULL,
    @acc_holder_code nvarchar(10) = NULL,
    @vsl_id nvarchar(5) = NULL,
    @station nvarchar(3) = NULL,
    @arrival_port nvarchar(5) = NULL,
    @last_call nvarchar(5) = NULL,
    @next_call nvarchar(5) = NULL,
    @final_call nvarchar(5) = NULL,
    @voy_no nvarchar(10) = NULL,
    @reg_port nvarchar(50) = NULL,
    @entry_point nvarchar(3) = NULL,
    @load_remark nvarchar(250) = NULL,
    @disc_remark nvarchar(250) = NULL,
    @dg_on_board bit = NULL,
    @applicant nvarchar(50) = NULL,
    @applicant_phone nvarchar(15) = NULL,
    @applicant_ic nvarchar(15) = NULL,
    @snrf nvarchar(45) = NULL,
    @cancel bit = NULL,
    @latest bit = NULL,
    @source nvarchar(4) = NULL,
    @e_doc bit = NULL,
    @from_id nvarchar(14) = NULL,
    @disc_dwt float = NULL,
    @disc_mwt float = NULL,
    @load_dwt float = NULL,
    @load_mwt float = NULL,
    @entry_id nvarchar(10) = NULL,
    @date_update datetime = NULL,
    @date_add datetime = NULL
AS
BEGIN
    DELETE FROM apply_scn WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteApplySCNCargo
    @own_refNo nvarchar(20),
    @cargo_code nvarchar(4) = NULL,
    @cargo_type nvarchar(50) = NULL,
    @cargo_desc nvarchar(50) = NULL,
    @cargo_remark nvarchar(50) = NULL,
    @decl_disc_dwt float = NULL,
    @decl_disc_mwt float = NULL,
    @decl_disc_45 float = NULL,
    @decl_load_dwt float = NULL,
    @decl_load_mwt float = NULL,
    @decl_load_45 float = NULL,
    @load_owner nvarchar(35) = NULL,
    @disc_owner nvarchar(35) = NULL,
    @is_dg bit = NULL,
    @dg_code nvarchar(50) = NULL,
    @rgo_type_code nvarchar(4) = NULL,
    @Original_cargo_code nvarchar(4) = NULL,
    @Original_own_refNo nvarchar(20) = NULL
AS
BEGIN
    IF EXISTS (SELECT 1 WHERE @Original_own_refNo IS NOT NULL)
        DELETE FROM apply_scn_cargo WHERE own_refNo = @Original_own_refNo AND cargo_code = @Original_cargo_code;
    ELSE
        DELETE FROM apply_scn_cargo WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteApplySCNCargoDtls
    @Original_cargo_code nvarchar(4),
    @Original_own_refNo nvarchar(20),
    @Original_rgo_type_code nvarchar(4)
AS
BEGIN
    DELETE FROM apply_scn_cargo_dtls WHERE own_refNo = @Original_own_refNo AND cargo_code = @Original_cargo_code AND rgo_type_code = @Original_rgo_type_code;
END
GO

CREATE PROCEDURE sp_DeleteApplySCNPartner
    @Original_own_refNo nvarchar(20) = NULL,
    @Original_type nvarchar(1) = NULL,
    @own_refNo nvarchar(20) = NULL
AS
BEGIN
    IF EXISTS (SELECT 1 WHERE @Original_own_refNo IS NOT NULL)
        DELETE FROM apply_scn_partner WHERE own_refNo = @Original_own_refNo AND type = @Original_type;
    ELSE
        DELETE FROM apply_scn_partner WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteApplySCNPortOprt
    @Original_own_refNo nvarchar(20) = NULL,
    @Original_port_operator nvarchar(6) = NULL,
    @own_refNo nvarchar(20) = NULL
AS
BEGIN
    IF EXISTS (SELECT 1 WHERE @Original_own_refNo IS NOT NULL)
        DELETE FROM apply_scn_port_oprt WHERE own_refNo = @Original_own_refNo AND port_operator = @Original_port_operator;
    ELSE
        DELETE FROM apply_scn_port_oprt WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteApplySCNVsl
    @Original_own_refNo nvarchar(20) = NULL,
    @own_refNo nvarchar(20) = NULL
AS
BEGIN
    IF EXISTS (SELECT 1 WHERE @Original_own_refNo IS NOT NULL)
        DELETE FROM apply_scn_vsl WHERE own_refNo = @Original_own_refNo;
    ELSE
        DELETE FROM apply_scn_vsl WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteBookGangHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM book_gang_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DeleteBookGangItm
    @Original_opt_type nvarchar(2),
    @Original_own_refNo nvarchar(20),
    @Original_required_on datetime,
    @Original_shift nvarchar(1),
    @Original_stevedore nvarchar(14)
AS
BEGIN
    DELETE FROM book_gang_itm WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND stevedore = @Original_stevedore AND shift = @Original_shift AND required_on = @Original_required_on;
END
GO

CREATE PROCEDURE sp_DeleteMasterSCN
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM master_scn WHERE scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_DeleteMasterSCNCargo
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM master_scn_cargo1 WHERE scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_DeleteMasterSCNCargo1
    @Original_cargo_code nvarchar(4),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM master_scn_cargo1 WHERE scn_no = @Original_scn_no AND cargo_code = @Original_cargo_code;
END
GO

CREATE PROCEDURE sp_DeleteMasterSCNPartner
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM master_scn_partner WHERE scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_DelExportBookingCargo
    @Original_cargo_type_code nvarchar(6),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    -- A booking may list one cargo code twice: the first delete takes both rows, and with
    -- NOCOUNT no count is reported, so the adapter does not count the later one as a conflict.
    SET NOCOUNT ON;
    DELETE FROM apply_export_booking_cargo WHERE own_refNo = @Original_own_refNo AND cargo_type_code = @Original_cargo_type_code;
END
GO

CREATE PROCEDURE sp_DelExportBookingHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM apply_export_booking_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelExportBookingItm
    @Original_cont_no nvarchar(17),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM apply_export_booking_itm WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_DelInsCraneHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_craneseq_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelInsCraneItm
    @Original_itm_index int,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_craneseq_itm WHERE own_refNo = @Original_own_refNo AND itm_index = @Original_itm_index;
END
GO

CREATE PROCEDURE sp_DelInsSKEHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_skeload_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelInsSKEItm
    @Original_cont_no nvarchar(17),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_skeload_itm WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_DelInsStuffHdr
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_stuff_hdr WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_DelInsStuffItm
    @Original_cargo_itm int,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    DELETE FROM ins_stuff_itm WHERE own_refNo = @Original_own_refNo AND cargo_itm = @Original_cargo_itm;
END
GO

CREATE PROCEDURE sp_DelMasterSCNCargoDtls
    @Original_cargo_code nvarchar(4),
    @Original_internal_scn nvarchar(10),
    @Original_rgo_type_code nvarchar(4),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM master_scn_cargo_dtls WHERE scn_no = @Original_scn_no AND cargo_code = @Original_cargo_code AND rgo_type_code = @Original_rgo_type_code;
END
GO

CREATE PROCEDURE sp_DelMasterSCNTrdByType
    @Original_scn_no nvarchar(10),
    @Original_type nvarchar(1)
AS
BEGIN
    DELETE FROM master_scn_partner WHERE scn_no = @Original_scn_no AND type = @Original_type;
END
GO

CREATE PROCEDURE sp_GetApplyChangeStatusHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_co,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            change_status,
            charge_to_acct,
            e_doc,
            from_glex,
            from_id,
            note,
            payment_mode,
            refNo,
            required_on,
            roc_no,
            scn_no,
            snrf,
            user_id
        FROM apply_change_status_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplyChangeStatusItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cont_no,
            own_refNo,
            cargo_code,
            cargo_desc,
            receiver,
            weight,
            weight_unit
        FROM apply_change_status_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplyGatepassHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_co,
            applicant_ic,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            boxOperator,
            boxOperator_name,
            cont_No,
            cont_remark,
            cont_seal,
            cont_size,
            cont_status,
            cont_type,
            cont_weight,
            cont_weight_unit,
            ContAgent,
            ContAgent_name,
            driver,
            driverIC,
            e_doc,
            eir_no,
            expiry_on,
            from_glex,
            from_id,
            gp_type,
            haulier,
            Haulier_name,
            in_out,
            in_out_on,
            note,
            ref_iid,
            refNo,
            roc_no,
            scn_no,
            smk_regNo,
            snrf,
            trailer_1,
            trailer_2,
            user_id,
            yard_location
        FROM apply_gatepass_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplyGatepassItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cont_part_code,
            cont_view_code,
            own_refNo,
            cont_part_status
        FROM apply_gatepass_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCN
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT a.own_refNo,
            a.acc_holder_code,
            a.applicant,
            a.applicant_ic,
            a.applicant_phone,
            a.apply_on,
            a.apply_remark,
            a.apply_status,
            a.approve_by,
            a.approve_on,
            a.approve_remark,
            a.approve_status,
            a.arrival_port,
            a.cancel,
            a.cust_agent_code,
            a.date_add,
            a.date_update,
            a.dg_on_board,
            a.disc_dwt,
            a.disc_mwt,
            a.disc_remark,
            a.e_doc,
            a.entry_id,
            a.entry_point,
            a.final_call,
            a.from_glex,
            a.from_id,
            a.int_sa_code,
            a.internal_scn,
            a.last_call,
            a.latest,
            a.load_dwt,
            a.load_mwt,
            a.load_remark,
            a.next_call,
            a.refNo,
            a.reg_port,
            a.roc_no,
            a.scn_no,
            a.snrf,
            a.source,
            a.station,
            a.user_id,
            a.voy_no,
            a.vsl_id,
            m.ata,
            m.atd,
            m.along_site,
            m.berth_no AS masterBerth
        FROM apply_scn a LEFT OUTER JOIN master_scn m ON m.scn_no = a.scn_no
        WHERE a.own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCNCargo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargo_code,
            own_refNo,
            cargo_desc,
            cargo_remark,
            cargo_type,
            decl_disc_45,
            decl_disc_dwt,
            decl_disc_mwt,
            decl_load_45,
            decl_load_dwt,
            decl_load_mwt,
            dg_code,
            disc_owner,
            is_dg,
            load_owner,
            rgo_type_code
        FROM apply_scn_cargo
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCNCargoDtls
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargo_code,
            own_refNo,
            rgo_type_code,
            cargo_desc,
            cargo_remark,
            cargo_type,
            decl_disc_45,
            decl_disc_dwt,
            decl_disc_mwt,
            decl_load_45,
            decl_load_dwt,
            decl_load_mwt,
            disc_m3,
            internal_scn,
            load_m3,
            scn_no
        FROM apply_scn_cargo_dtls
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCNPartner
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            type,
            add1,
            add2,
            add3,
            add4,
            authCode,
            code,
            faxNo,
            name,
            telNo
        FROM apply_scn_partner
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCNPortOprt
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            port_operator,
            along_site,
            ata,
            atd,
            berth_no,
            cust_resp_ata,
            cust_resp_atd,
            cust_resp_etd,
            cust_resp_scn,
            eta,
            etd,
            tugboat_Code
        FROM apply_scn_port_oprt
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetApplySCNVessel
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT v.own_refNo,
            v.afterBerth,
            v.afterBerth_unit,
            v.beam,
            v.beam_unit,
            v.berthDraft,
            v.berthDraft_unit,
            v.call_sign,
            v.capacity,
            v.capacity_unit,
            v.conference,
            v.consortium,
            v.disp,
            v.disp_unit,
            v.dwt,
            v.dwt_unit,
            v.grt,
            v.grt_unit,
            v.loa,
            v.loa_unit,
            v.nationality,
            v.nrt,
            v.nrt_unit,
            v.reg_date,
            v.reg_port,
            v.ship_class,
            v.ship_flag,
            v.ship_sub_type,
            v.ship_type,
            v.stdDraft,
            v.stdDraft_unit,
            v.tugboat_id1,
            v.tugboat_id2,
            v.tugboat_id3,
            v.voyno,
            v.vsl_id,
            v.year_build,
            t.vsl_name
        FROM apply_scn_vsl v LEFT OUTER JOIN master_vessel t ON t.vsl_id = v.vsl_id
        WHERE v.own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookBerthByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            disc_qty,
            disc_unit,
            e_doc,
            from_glex,
            from_id,
            load_qty,
            load_unit,
            note,
            refNo,
            request_berth,
            roc_no,
            sa,
            scn_no,
            SNRF,
            special_request,
            user_id
        FROM book_berth
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookFoodHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            book_date,
            charge_to_acct,
            custom_reg_no,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            SNRF,
            ttl_ton,
            user_id
        FROM book_food_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookFoodItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT opt_type,
            own_refNo,
            shift,
            remark,
            required_amt,
            required_on,
            required_unit
        FROM book_food_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookGangHdr
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            charge_to_acct,
            e_doc,
            from_glex,
            from_id,
            internal_scn,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            snrf,
            tally_clerk,
            user_id
        FROM book_gang_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookGangItm
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT opt_type,
            own_refNo,
            required_on,
            shift,
            stevedore,
            deleted,
            internal_scn,
            no_of_gang,
            remark,
            scn_no
        FROM book_gang_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookMachineHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT internal_scn,
            own_refNo,
            scn_no,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            book_date,
            charge_to_acct,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            sa,
            snrf,
            user_id
        FROM book_machine_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookMachineItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT equipment,
            own_refNo,
            type,
            location,
            remark,
            required_no,
            used_from,
            used_to
        FROM book_machine_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookOtherSerHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            berth,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            scn_no,
            SNRF,
            user_id
        FROM book_otherSer_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookOtherSerItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            PPS,
            ServiceType,
            endTime,
            location,
            Quantity,
            Quantity_unit,
            requestDate,
            resquestBy,
            SerRemark,
            startTime
        FROM book_otherSer_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookOTLHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            berth,
            e_doc,
            from_glex,
            from_id,
            refNo,
            roc_no,
            scn_no,
            snrf,
            user_id
        FROM book_otl_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookOTLItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargoType,
            own_refNo,
            OTL_No,
            remark,
            requestBy,
            requestDate,
            volume
        FROM book_OTL_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookPilotageByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            book_date,
            charge_to_acct,
            e_doc,
            from_glex,
            from_id,
            movement_type,
            note,
            refNo,
            remark,
            required_on,
            roc_no,
            sa,
            scn_no,
            service_type,
            snrf,
            user_id
        FROM book_pilotage
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookSimultaneousHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            berth,
            e_doc,
            from_glex,
            from_id,
            refNo,
            roc_no,
            scn_no,
            snrf,
            user_id,
            vsl_id
        FROM book_simultaneous_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookSimultaneousItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargo_type,
            opt_type,
            own_refNo,
            sdl_no,
            chemical,
            remark,
            requested_by,
            requested_on,
            volume
        FROM book_simultaneous_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookWaterHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            book_date,
            charge_to_acct,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            service_type,
            SNRF,
            user_id
        FROM book_water_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetBookWaterItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT opt_type,
            own_refNo,
            shift,
            remark,
            required_amt,
            required_on,
            required_unit
        FROM book_water_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetExportBookingCargoByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            cargo_class,
            cargo_type_code,
            cargo_type_desc,
            cargo_remark
        FROM apply_export_booking_cargo
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetExportBookingHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_co,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            con_addr,
            consignee,
            destination,
            e_doc,
            ex_addr,
            ex_type,
            exporter,
            from_glex,
            from_id,
            ied_no,
            k2_regNo,
            k2_regOn,
            note,
            refNo,
            roc_no,
            scn_no,
            snrf,
            user_id,
            vsl_id
        FROM apply_export_booking_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetExportBookingItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cont_no,
            own_refNo,
            RegNo,
            RegOn,
            scn
        FROM apply_export_booking_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsCraneHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            e_doc,
            from_glex,
            from_id,
            no_of_crane,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            SNRF,
            user_id
        FROM ins_craneseq_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsCraneItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT itm_index,
            own_refNo,
            bay,
            con_20,
            con_40,
            con_45,
            cont_remark,
            cont_total,
            trx_type
        FROM ins_craneseq_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsSKEHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            SNRF,
            user_id
        FROM ins_skeload_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsSKEItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cont_no,
            own_refNo,
            cont_height,
            cont_operator_code,
            cont_operator_desc,
            cont_remark,
            cont_size,
            cont_status,
            cont_ton,
            cont_type,
            cont_width,
            exporter,
            load_seq,
            stowage_pos
        FROM ins_skeload_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsSKIHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            refNo,
            sa,
            scn_no,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            e_doc,
            from_glex,
            from_id,
            note,
            roc_no,
            SNRF,
            user_id
        FROM Ins_skidisc_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsSKIItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cont_no,
            own_refNo,
            cont_height,
            cont_operator_code,
            cont_operator_desc,
            cont_size,
            cont_status,
            cont_ton,
            cont_type,
            cont_width,
            disc_seq,
            importer,
            ship_stow,
            stowage_pos
        FROM Ins_skidisc_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsStuffHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            consignee,
            destination,
            e_doc,
            from_glex,
            from_id,
            note,
            refNo,
            roc_no,
            sa,
            scn_no,
            SNRF,
            stuff_date,
            user_id
        FROM ins_stuff_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsStuffItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargo_itm,
            own_refNo,
            cargo_desc,
            cargo_mark,
            cargo_type,
            cont_no,
            cont_remark,
            cont_size,
            ied_no,
            m3,
            package_qty,
            package_unit,
            ton
        FROM ins_stuff_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsUnstuffHdrByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT own_refNo,
            refNo,
            sa,
            applicant_name,
            applicant_phone,
            apply_on,
            apply_remark,
            apply_status,
            approve_by,
            approve_on,
            approve_remark,
            approve_status,
            consignee,
            destination,
            e_doc,
            from_glex,
            from_id,
            note,
            roc_no,
            scn_no,
            SNRF,
            unstuff_date,
            user_id
        FROM Ins_unstuff_hdr
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetInsUnstuffItmByRefNo
    @own_refNo nvarchar(20)
AS
BEGIN
    SELECT cargo_itm,
            own_refNo,
            cargo_desc,
            cargo_mark,
            cargo_type,
            cont_no,
            cont_remark,
            cont_size,
            m3,
            package_qty,
            package_unit,
            pl_no,
            ton
        FROM Ins_unstuff_itm
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_GetMasterSCNByscn
    @scn_no nvarchar(10)
AS
BEGIN
    SELECT scn_no,
            along_site,
            ata,
            atd,
            berth_no,
            conference,
            consortium,
            disc_dwt,
            disc_mwt,
            disc_remark,
            displwt,
            draft,
            dwt,
            eta,
            etd,
            expected_berth,
            expected_berth_mark_end,
            expected_berth_mark_start,
            final_port,
            grt,
            internal_scn,
            last_port,
            loa,
            load_dwt,
            load_mwt,
            load_remark,
            load_sa,
            next_port,
            nrt,
            sa,
            ship_class,
            ship_flag,
            ship_line,
            ship_operator,
            ship_owner,
            ship_sub_type,
            ship_type,
            station,
            stevedore,
            tally_clerk,
            tugboat_id,
            tugboat_id2,
            tugboat_id3,
            update_by,
            update_on,
            voy_no,
            vsl_id,
            vsl_name
        FROM master_scn
        WHERE scn_no = @scn_no;
END
GO

CREATE PROCEDURE sp_GetMasterSCNCargo
    @scn_no nvarchar(10)
AS
BEGIN
    SELECT cargo_code,
            scn_no,
            cargo_desc,
            cargo_remark,
            cargo_type,
            decl_disc_45,
            decl_disc_dwt,
            decl_disc_mwt,
            decl_load_45,
            decl_load_dwt,
            decl_load_mwt,
            dg_code,
            disc_owner,
            is_dg,
            load_owner,
            rgo_type_code
        FROM master_scn_cargo1
        WHERE scn_no = @scn_no;
END
GO

CREATE PROCEDURE sp_GetMasterSCNCargoDtls
    @scn_no nvarchar(10)
AS
BEGIN
    SELECT cargo_code,
            internal_scn,
            rgo_type_code,
            scn_no,
            cargo_desc,
            cargo_remark,
            cargo_type,
            decl_disc_45,
            decl_disc_dwt,
            decl_disc_mwt,
            decl_load_45,
            decl_load_dwt,
            decl_load_mwt
        FROM master_scn_cargo_dtls
        WHERE scn_no = @scn_no;
END
GO

CREATE PROCEDURE sp_GetMasterSCNPartner
    @scn_no nvarchar(10)
AS
BEGIN
    SELECT scn_no,
            type,
            add1,
            add2,
            add3,
            add4,
            authCode,
            code,
            faxNo,
            name,
            telNo
        FROM master_scn_partner
        WHERE scn_no = @scn_no;
END
GO

CREATE PROCEDURE sp_InsertApplyContStatusHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14) = NULL,
    @user_id nvarchar(14) = NULL,
    @refNo nvarchar(20) = NULL,
    @scn_no nvarchar(4) = NULL,
    @apply_on datetime = NULL,
    @apply_status nvarchar(1) = NULL,
    @apply_remark nvarchar(250) = NULL,
    @approve_by nvarchar(10) = NULL,
    @approve_on datetime = NULL,
    @approve_status nvarchar(1) = NULL,
    @approve_remark nvarchar(250) = NULL,
    @note nvarchar(250) = NULL,
    @payment_mode nvarchar(2) = NULL,
    @charge_to_acct nvarchar(10) = NULL,
    @applicant_co nvarchar(35) = NULL,
    @applicant_name nvarchar(50) = NULL,
    @applicant_phone nvarchar(15) = NULL,
    @change_status nvarchar(10) = NULL,
    @from_glex bit = NULL,
    @SNRF nvarchar(45) = NULL,
    @from_id nvarchar(14) = NULL,
    @e_doc bit = NULL,
    @required_on datetime = NULL
AS
BEGIN
    INSERT INTO apply_change_status_hdr (own_refNo, roc_no, user_id, refNo, scn_no, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, payment_mode, charge_to_acct, applicant_co, applicant_name, applicant_phone, change_status, from_glex, snrf, from_id, e_doc, required_on)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @scn_no, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @payment_mode, @charge_to_acct, @applicant_co, @applicant_name, @applicant_phone, @change_status, @from_glex, @SNRF, @from_id, @e_doc, @required_on);
END
GO

CREATE PROCEDURE sp_InsertApplyContStatusItm
    @own_refNo nvarchar(20),
    @cont_no nvarchar(20) = NULL,
    @weight float = NULL,
    @weight_unit nvarchar(3) = NULL,
    @receiver nvarchar(50) = NULL,
    @cargo_code nvarchar(4) = NULL,
    @cargo_desc nvarchar(50) = NULL
AS
BEGIN
    INSERT INTO apply_change_status_itm (own_refNo, cont_no, weight, weight_unit, receiver, cargo_code, cargo_desc)
        VALUES (@own_refNo, @cont_no, @weight, @weight_unit, @receiver, @cargo_code, @cargo_desc);
END
GO

CREATE PROCEDURE sp_InsertApplyGatepassHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @in_out nvarchar(1),
    @in_out_on datetime,
    @cont_remark nvarchar(250),
    @haulier nvarchar(35),
    @trailer_1 nvarchar(10),
    @trailer_2 nvarchar(10),
    @smk_regNo nvarchar(20),
    @ref_iid nvarchar(20),
    @scn_no nvarchar(4),
    @applicant_co nvarchar(35),
    @applicant_name nvarchar(50),
    @applicant_ic nvarchar(15),
    @applicant_phone nvarchar(15),
    @eir_no nvarchar(10),
    @cont_No nvarchar(20),
    @cont_type nvarchar(2),
    @cont_size nvarchar(2),
    @cont_weight float,
    @cont_weight_unit nvarchar(3),
    @cont_seal nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @driver nvarchar(50),
    @driverIC nvarchar(20),
    @yard_location nvarchar(10),
    @Haulier_name nvarchar(50),
    @cont_status nvarchar(3),
    @boxOperator nvarchar(10),
    @boxOperator_name nvarchar(50),
    @ContAgent nvarchar(10),
    @ContAgent_name nvarchar(50),
    @expiry_on datetime,
    @gp_type nvarchar(1)
AS
BEGIN
    INSERT INTO apply_gatepass_hdr (own_refNo, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, in_out, in_out_on, cont_remark, haulier, trailer_1, trailer_2, smk_regNo, ref_iid, scn_no, applicant_co, applicant_name, applicant_ic, applicant_phone, eir_no, cont_No, cont_type, cont_size, cont_weight, cont_weight_unit, cont_seal, roc_no, user_id, from_glex, snrf, from_id, e_doc, driver, driverIC, yard_location, Haulier_name, cont_status, boxOperator, boxOperator_name, ContAgent, ContAgent_name, expiry_on, gp_type)
        VALUES (@own_refNo, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @in_out, @in_out_on, @cont_remark, @haulier, @trailer_1, @trailer_2, @smk_regNo, @ref_iid, @scn_no, @applicant_co, @applicant_name, @applicant_ic, @applicant_phone, @eir_no, @cont_No, @cont_type, @cont_size, @cont_weight, @cont_weight_unit, @cont_seal, @roc_no, @user_id, @from_glex, @SNRF, @from_id, @e_doc, @driver, @driverIC, @yard_location, @Haulier_name, @cont_status, @boxOperator, @boxOperator_name, @ContAgent, @ContAgent_name, @expiry_on, @gp_type);
END
GO

CREATE PROCEDURE sp_InsertApplyGatepassItm
    @own_refNo nvarchar(20),
    @cont_view_code varchar(1),
    @cont_part_code nvarchar(3),
    @cont_part_status nvarchar(2)
AS
BEGIN
    INSERT INTO apply_gatepass_itm (own_refNo, cont_view_code, cont_part_code, cont_part_status)
        VALUES (@own_refNo, @cont_view_code, @cont_part_code, @cont_part_status);
END
GO

CREATE PROCEDURE sp_InsertApplySCN
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @from_glex bit,
    @scn_no nvarchar(4),
    @internal_scn nvarchar(10),
    @int_sa_code nvarchar(4),
    @cust_agent_code nvarchar(6),
    @acc_holder_code nvarchar(10),
    @vsl_id nvarchar(5),
    @station nvarchar(3),
    @arrival_port nvarchar(5),
    @last_call nvarchar(5),
    @next_call nvarchar(5),
    @final_call nvarchar(5),
    @voy_no nvarchar(10),
    @reg_port nvarchar(50),
    @entry_point nvarchar(3),
    @load_remark nvarchar(250),
    @disc_remark nvarchar(250),
    @dg_on_board bit,
    @applicant nvarchar(50),
    @applicant_phone nvarchar(15),
    @applicant_ic nvarchar(15),
    @snrf nvarchar(45),
    @cancel bit,
    @latest bit,
    @source nvarchar(4),
    @e_doc bit,
    @from_id nvarchar(14),
    @disc_dwt float,
    @disc_mwt float,
    @load_dwt float,
    @load_mwt float,
    @entry_id nvarchar(10),
    @date_update datetime,
    @date_add datetime
AS
BEGIN
    INSERT INTO apply_scn (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, from_glex, scn_no, internal_scn, int_sa_code, cust_agent_code, acc_holder_code, vsl_id, station, arrival_port, last_call, next_call, final_call, voy_no, reg_port, entry_point, load_remark, disc_remark, dg_on_board, applicant, applicant_phone, applicant_ic, snrf, cancel, latest, source, e_doc, from_id, disc_dwt, disc_mwt, load_dwt, load_mwt, entry_id, date_update, date_add)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @from_glex, @scn_no, @internal_scn, @int_sa_code, @cust_agent_code, @acc_holder_code, @vsl_id, @station, @arrival_port, @last_call, @next_call, @final_call, @voy_no, @reg_port, @entry_point, @load_remark, @disc_remark, @dg_on_board, @applicant, @applicant_phone, @applicant_ic, @snrf, @cancel, @latest, @source, @e_doc, @from_id, @disc_dwt, @disc_mwt, @load_dwt, @load_mwt, @entry_id, @date_update, @date_add);
END
GO

CREATE PROCEDURE sp_InsertApplySCNCargo
    @own_refNo nvarchar(20),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_owner nvarchar(35),
    @disc_owner nvarchar(35),
    @is_dg bit,
    @dg_code nvarchar(50),
    @rgo_type_code nvarchar(4),
    @Original_cargo_code nvarchar(4),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    INSERT INTO apply_scn_cargo (own_refNo, cargo_code, cargo_type, cargo_desc, cargo_remark, decl_disc_dwt, decl_disc_mwt, decl_disc_45, decl_load_dwt, decl_load_mwt, decl_load_45, load_owner, disc_owner, is_dg, dg_code, rgo_type_code)
        VALUES (@own_refNo, @cargo_code, @cargo_type, @cargo_desc, @cargo_remark, @decl_disc_dwt, @decl_disc_mwt, @decl_disc_45, @decl_load_dwt, @decl_load_mwt, @decl_load_45, @load_owner, @disc_owner, @is_dg, @dg_code, @rgo_type_code);
END
GO

CREATE PROCEDURE sp_InsertApplySCNCargoDtls
    @own_refNo nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @rgo_type_code nvarchar(4),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_m3 float,
    @disc_m3 float
AS
BEGIN
    INSERT INTO apply_scn_cargo_dtls (own_refNo, internal_scn, scn_no, rgo_type_code, cargo_code, cargo_type, cargo_desc, cargo_remark, decl_disc_dwt, decl_disc_mwt, decl_disc_45, decl_load_dwt, decl_load_mwt, decl_load_45, load_m3, disc_m3)
        VALUES (@own_refNo, @internal_scn, @scn_no, @rgo_type_code, @cargo_code, @cargo_type, @cargo_desc, @cargo_remark, @decl_disc_dwt, @decl_disc_mwt, @decl_disc_45, @decl_load_dwt, @decl_load_mwt, @decl_load_45, @load_m3, @disc_m3);
END
GO

CREATE PROCEDURE sp_InsertApplySCNPartner
    @own_refNo nvarchar(20),
    @type nvarchar(1),
    @code nvarchar(14),
    @name nvarchar(50),
    @add1 nvarchar(50),
    @add2 nvarchar(50),
    @add3 nvarchar(50),
    @add4 nvarchar(50),
    @telNo nvarchar(50),
    @faxNo nvarchar(50),
    @authCode nvarchar(14)
AS
BEGIN
    INSERT INTO apply_scn_partner (own_refNo, type, code, name, add1, add2, add3, add4, telNo, faxNo, authCode)
        VALUES (@own_refNo, @type, @code, @name, @add1, @add2, @add3, @add4, @telNo, @faxNo, @authCode);
END
GO

CREATE PROCEDURE sp_InsertApplySCNPortOprt
    @own_refNo nvarchar(20),
    @port_operator nvarchar(6),
    @tugboat_Code nvarchar(5),
    @eta datetime,
    @etd datetime,
    @ata datetime,
    @along_site datetime,
    @atd datetime,
    @berth_no nvarchar(5),
    @cust_resp_scn varchar(max),
    @cust_resp_ata varchar(max),
    @cust_resp_etd varchar(max),
    @cust_resp_atd varchar(max)
AS
BEGIN
    INSERT INTO apply_scn_port_oprt (own_refNo, port_operator, tugboat_Code, eta, etd, ata, along_site, atd, berth_no, cust_resp_scn, cust_resp_ata, cust_resp_etd, cust_resp_atd)
        VALUES (@own_refNo, @port_operator, @tugboat_Code, @eta, @etd, @ata, @along_site, @atd, @berth_no, @cust_resp_scn, @cust_resp_ata, @cust_resp_etd, @cust_resp_atd);
END
GO

CREATE PROCEDURE sp_InsertApplySCNVsl
    @own_refNo nvarchar(20),
    @vsl_id nvarchar(5),
    @tugboat_id1 nvarchar(5),
    @tugboat_id2 nvarchar(5),
    @tugboat_id3 nvarchar(5),
    @reg_date datetime,
    @ship_class nvarchar(2),
    @ship_type nvarchar(2),
    @ship_sub_type nvarchar(2),
    @conference nvarchar(3),
    @consortium nvarchar(3),
    @nationality nvarchar(3),
    @ship_flag nvarchar(3),
    @reg_port nvarchar(5),
    @call_sign nvarchar(10),
    @year_build int,
    @voyno nvarchar(10),
    @grt float,
    @grt_unit nvarchar(3),
    @nrt float,
    @nrt_unit nvarchar(3),
    @loa float,
    @loa_unit nvarchar(3),
    @dwt float,
    @dwt_unit nvarchar(3),
    @disp float,
    @disp_unit nvarchar(3),
    @beam float,
    @beam_unit nvarchar(3),
    @stdDraft float,
    @stdDraft_unit nvarchar(3),
    @capacity float,
    @capacity_unit nvarchar(3),
    @berthDraft float,
    @berthDraft_unit nvarchar(3),
    @afterBerth float,
    @afterBerth_unit nvarchar(3)
AS
BEGIN
    INSERT INTO apply_scn_vsl (own_refNo, vsl_id, tugboat_id1, tugboat_id2, tugboat_id3, reg_date, ship_class, ship_type, ship_sub_type, conference, consortium, nationality, ship_flag, reg_port, call_sign, year_build, voyno, grt, grt_unit, nrt, nrt_unit, loa, loa_unit, dwt, dwt_unit, disp, disp_unit, beam, beam_unit, stdDraft, stdDraft_unit, capacity, capacity_unit, berthDraft, berthDraft_unit, afterBerth, afterBerth_unit)
        VALUES (@own_refNo, @vsl_id, @tugboat_id1, @tugboat_id2, @tugboat_id3, @reg_date, @ship_class, @ship_type, @ship_sub_type, @conference, @consortium, @nationality, @ship_flag, @reg_port, @call_sign, @year_build, @voyno, @grt, @grt_unit, @nrt, @nrt_unit, @loa, @loa_unit, @dwt, @dwt_unit, @disp, @disp_unit, @beam, @beam_unit, @stdDraft, @stdDraft_unit, @capacity, @capacity_unit, @berthDraft, @berthDraft_unit, @afterBerth, @afterBerth_unit);
END
GO

CREATE PROCEDURE sp_InsertBookBerth
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(4),
    @scn_no nvarchar(10),
    @request_berth nvarchar(5),
    @special_request nvarchar(250),
    @disc_qty float,
    @disc_unit nvarchar(3),
    @load_qty float,
    @load_unit nvarchar(3),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit
AS
BEGIN
    INSERT INTO book_berth (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, scn_no, request_berth, special_request, disc_qty, disc_unit, load_qty, load_unit, applicant_name, applicant_phone, from_glex, SNRF, from_id, e_doc)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @scn_no, @request_berth, @special_request, @disc_qty, @disc_unit, @load_qty, @load_unit, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookFoodHdr
    @own_refNo nvarchar(20),
    @user_id nvarchar(14),
    @roc_no nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(10),
    @charge_to_acct nvarchar(10),
    @custom_reg_no nvarchar(20),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @ttl_ton float
AS
BEGIN
    INSERT INTO book_food_hdr (own_refNo, user_id, roc_no, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, scn_no, charge_to_acct, custom_reg_no, book_date, applicant_name, applicant_phone, from_glex, SNRF, from_id, e_doc, ttl_ton)
        VALUES (@own_refNo, @user_id, @roc_no, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @scn_no, @charge_to_acct, @custom_reg_no, @book_date, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc, @ttl_ton);
END
GO

CREATE PROCEDURE sp_InsertBookFoodItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(1),
    @shift nvarchar(1),
    @required_on datetime,
    @required_amt float,
    @required_unit nvarchar(3),
    @remark nvarchar(250)
AS
BEGIN
    INSERT INTO book_food_itm (own_refNo, opt_type, shift, required_on, required_amt, required_unit, remark)
        VALUES (@own_refNo, @opt_type, @shift, @required_on, @required_amt, @required_unit, @remark);
END
GO

CREATE PROCEDURE sp_InsertBookGangHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(14),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @charge_to_acct nvarchar(10),
    @tally_clerk nvarchar(14),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit
AS
BEGIN
    INSERT INTO book_gang_hdr (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, internal_scn, scn_no, charge_to_acct, tally_clerk, applicant_name, applicant_phone, from_glex, snrf, from_id, e_doc)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @internal_scn, @scn_no, @charge_to_acct, @tally_clerk, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookGangItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(2),
    @stevedore nvarchar(14),
    @shift nvarchar(1),
    @required_on datetime,
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @no_of_gang int,
    @remark nvarchar(250),
    @deleted bit
AS
BEGIN
    INSERT INTO book_gang_itm (own_refNo, opt_type, stevedore, shift, required_on, scn_no, internal_scn, no_of_gang, remark, deleted)
        VALUES (@own_refNo, @opt_type, @stevedore, @shift, @required_on, @scn_no, @internal_scn, @no_of_gang, @remark, @deleted);
END
GO

CREATE PROCEDURE sp_InsertBookMachineryHdr
    @own_refNo nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @charge_to_acct nvarchar(10),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit
AS
BEGIN
    INSERT INTO book_machine_hdr (own_refNo, internal_scn, scn_no, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, charge_to_acct, book_date, applicant_name, applicant_phone, from_glex, snrf, from_id, e_doc)
        VALUES (@own_refNo, @internal_scn, @scn_no, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @charge_to_acct, @book_date, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookMachineryItm
    @own_refNo nvarchar(20),
    @type nvarchar(1),
    @equipment nvarchar(10),
    @used_from datetime,
    @used_to datetime,
    @required_no int,
    @location nvarchar(35),
    @remark nvarchar(250)
AS
BEGIN
    INSERT INTO book_machine_itm (own_refNo, type, equipment, used_from, used_to, required_no, location, remark)
        VALUES (@own_refNo, @type, @equipment, @used_from, @used_to, @required_no, @location, @remark);
END
GO

CREATE PROCEDURE sp_InsertBookPilot
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(5),
    @charge_to_acct nvarchar(10),
    @service_type nvarchar(3),
    @movement_type nvarchar(6),
    @required_on datetime,
    @remark nvarchar(250),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit
AS
BEGIN
    INSERT INTO book_pilotage (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, scn_no, charge_to_acct, service_type, movement_type, required_on, remark, book_date, applicant_name, applicant_phone, from_glex, snrf, from_id, e_doc)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @scn_no, @charge_to_acct, @service_type, @movement_type, @required_on, @remark, @book_date, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookSimultaneousHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14) = NULL,
    @user_id nvarchar(14) = NULL,
    @refNo nvarchar(20) = NULL,
    @apply_on datetime = NULL,
    @apply_status nvarchar(1) = NULL,
    @apply_remark nvarchar(250) = NULL,
    @approve_by nvarchar(10) = NULL,
    @approve_on datetime = NULL,
    @approve_remark nvarchar(250) = NULL,
    @approve_status nvarchar(1) = NULL,
    @scn_no nvarchar(4) = NULL,
    @berth nvarchar(8) = NULL,
    @applicant_name nvarchar(50) = NULL,
    @applicant_phone nvarchar(15) = NULL,
    @from_glex bit = NULL,
    @snrf nvarchar(45) = NULL,
    @from_id nvarchar(14) = NULL,
    @e_doc bit = NULL
AS
BEGIN
    INSERT INTO book_simultaneous_hdr (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_remark, approve_status, scn_no, berth, applicant_name, applicant_phone, from_glex, snrf, from_id, e_doc)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_remark, @approve_status, @scn_no, @berth, @applicant_name, @applicant_phone, @from_glex, @snrf, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookSimultaneousItm
    @own_refNo nvarchar(20),
    @opt_type bit = NULL,
    @sdl_no nvarchar(20) = NULL,
    @cargo_type nvarchar(4) = NULL,
    @chemical bit = NULL,
    @volume float = NULL,
    @requested_by nvarchar(10) = NULL,
    @requested_on datetime = NULL,
    @remark nvarchar(250) = NULL
AS
BEGIN
    INSERT INTO book_simultaneous_itm (own_refNo, opt_type, sdl_no, cargo_type, chemical, volume, requested_by, requested_on, remark)
        VALUES (@own_refNo, @opt_type, @sdl_no, @cargo_type, @chemical, @volume, @requested_by, @requested_on, @remark);
END
GO

CREATE PROCEDURE sp_InsertBookWaterHdr
    @own_refNo nvarchar(20),
    @user_id nvarchar(14),
    @roc_no nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(4),
    @charge_to_acct nvarchar(10),
    @service_type nvarchar(1),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit
AS
BEGIN
    INSERT INTO book_water_hdr (own_refNo, user_id, roc_no, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, scn_no, charge_to_acct, service_type, book_date, applicant_name, applicant_phone, from_glex, SNRF, from_id, e_doc)
        VALUES (@own_refNo, @user_id, @roc_no, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @scn_no, @charge_to_acct, @service_type, @book_date, @applicant_name, @applicant_phone, @from_glex, @SNRF, @from_id, @e_doc);
END
GO

CREATE PROCEDURE sp_InsertBookWaterItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(1),
    @shift nvarchar(1),
    @required_on datetime,
    @required_amt float,
    @required_unit nvarchar(3),
    @remark nvarchar(250)
AS
BEGIN
    INSERT INTO book_water_itm (own_refNo, opt_type, shift, required_on, required_amt, required_unit, remark)
        VALUES (@own_refNo, @opt_type, @shift, @required_on, @required_amt, @required_unit, @remark);
END
GO

CREATE PROCEDURE sp_InsertInsCraneHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @scn_no nvarchar(10),
    @sa nvarchar(4),
    @no_of_crane int,
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15)
AS
BEGIN
    INSERT INTO ins_craneseq_hdr (own_refNo, refNo, roc_no, user_id, from_id, SNRF, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, scn_no, sa, no_of_crane, from_glex, e_doc, applicant_name, applicant_phone)
        VALUES (@own_refNo, @refNo, @roc_no, @user_id, @from_id, @SNRF, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @scn_no, @sa, @no_of_crane, @from_glex, @e_doc, @applicant_name, @applicant_phone);
END
GO

CREATE PROCEDURE sp_InsertInsCraneItm
    @own_refNo nvarchar(20),
    @itm_index int,
    @bay nvarchar(10),
    @trx_type nvarchar(1),
    @con_20 int,
    @con_40 int,
    @con_45 int,
    @cont_total int,
    @cont_remark nvarchar(50)
AS
BEGIN
    INSERT INTO ins_craneseq_itm (own_refNo, itm_index, bay, trx_type, con_20, con_40, con_45, cont_total, cont_remark)
        VALUES (@own_refNo, @itm_index, @bay, @trx_type, @con_20, @con_40, @con_45, @cont_total, @cont_remark);
END
GO

CREATE PROCEDURE sp_InsertInsSKEHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_on datetime,
    @approve_by nvarchar(10),
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @scn_no nvarchar(10),
    @sa nvarchar(4),
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15)
AS
BEGIN
    INSERT INTO ins_skeload_hdr (own_refNo, refNo, roc_no, user_id, from_id, SNRF, apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, scn_no, sa, from_glex, e_doc, applicant_name, applicant_phone)
        VALUES (@own_refNo, @refNo, @roc_no, @user_id, @from_id, @SNRF, @apply_on, @apply_status, @apply_remark, @approve_on, @approve_by, @approve_status, @approve_remark, @note, @scn_no, @sa, @from_glex, @e_doc, @applicant_name, @applicant_phone);
END
GO

CREATE PROCEDURE sp_InsertInsSKEItm
    @own_refNo nvarchar(20),
    @cont_no nvarchar(17),
    @cont_type nvarchar(2),
    @cont_size nvarchar(2),
    @cont_status nvarchar(3),
    @cont_ton float,
    @cont_height float,
    @cont_width float,
    @cont_operator_code nvarchar(10),
    @cont_operator_desc nvarchar(50),
    @load_seq int,
    @stowage_pos nvarchar(10),
    @exporter nvarchar(35),
    @cont_remark nvarchar(50)
AS
BEGIN
    INSERT INTO ins_skeload_itm (own_refNo, cont_no, cont_type, cont_size, cont_status, cont_ton, cont_height, cont_width, cont_operator_code, cont_operator_desc, load_seq, stowage_pos, exporter, cont_remark)
        VALUES (@own_refNo, @cont_no, @cont_type, @cont_size, @cont_status, @cont_ton, @cont_height, @cont_width, @cont_operator_code, @cont_operator_desc, @load_seq, @stowage_pos, @exporter, @cont_remark);
END
GO

CREATE PROCEDURE sp_InsertInsStuffHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_on datetime,
    @approve_by nvarchar(10),
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(4),
    @consignee nvarchar(35),
    @scn_no nvarchar(10),
    @stuff_date datetime,
    @destination nvarchar(5),
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15)
AS
BEGIN
    INSERT INTO ins_stuff_hdr (own_refNo, refNo, roc_no, user_id, from_id, SNRF, apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, sa, consignee, scn_no, stuff_date, destination, from_glex, e_doc, applicant_name, applicant_phone)
        VALUES (@own_refNo, @refNo, @roc_no, @user_id, @from_id, @SNRF, @apply_on, @apply_status, @apply_remark, @approve_on, @approve_by, @approve_status, @approve_remark, @note, @sa, @consignee, @scn_no, @stuff_date, @destination, @from_glex, @e_doc, @applicant_name, @applicant_phone);
END
GO

CREATE PROCEDURE sp_InsertInsStuffItm
    @own_refNo nvarchar(20),
    @cargo_itm int,
    @cargo_type nvarchar(20),
    @cargo_desc nvarchar(50),
    @cargo_mark nvarchar(70),
    @ton float,
    @m3 float,
    @ied_no nvarchar(20),
    @cont_no nvarchar(35),
    @cont_size nvarchar(3),
    @cont_remark nvarchar(50),
    @package_qty float,
    @package_unit nvarchar(3)
AS
BEGIN
    INSERT INTO ins_stuff_itm (own_refNo, cargo_itm, cargo_type, cargo_desc, cargo_mark, ton, m3, ied_no, cont_no, cont_size, cont_remark, package_qty, package_unit)
        VALUES (@own_refNo, @cargo_itm, @cargo_type, @cargo_desc, @cargo_mark, @ton, @m3, @ied_no, @cont_no, @cont_size, @cont_remark, @package_qty, @package_unit);
END
GO

CREATE PROCEDURE sp_InsertMasterSCN
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @voy_no nvarchar(10),
    @vsl_id nvarchar(5),
    @vsl_name nvarchar(50),
    @stevedore nvarchar(5),
    @tally_clerk nvarchar(5),
    @sa nvarchar(4),
    @load_sa nvarchar(4),
    @ship_owner nvarchar(4),
    @ship_operator nvarchar(1),
    @conference nvarchar(3),
    @consortium nvarchar(3),
    @ship_line nvarchar(3),
    @dwt float,
    @grt float,
    @nrt float,
    @loa float,
    @displwt float,
    @draft float,
    @last_port nvarchar(5),
    @next_port nvarchar(5),
    @final_port nvarchar(5),
    @ship_class nvarchar(2),
    @ship_type nvarchar(2),
    @ship_sub_type nvarchar(2),
    @load_remark nvarchar(250),
    @disc_remark nvarchar(250),
    @disc_dwt float,
    @disc_mwt float,
    @load_dwt float,
    @load_mwt float,
    @eta datetime,
    @etd datetime,
    @ata datetime,
    @along_site datetime,
    @atd datetime,
    @berth_no nvarchar(5),
    @update_on datetime,
    @update_by nvarchar(10),
    @ship_flag nvarchar(2),
    @station varchar(3),
    @tugboat_id nvarchar(5),
    @tugboat_id2 nvarchar(5),
    @tugboat_id3 nvarchar(5),
    @expected_berth nvarchar(5),
    @expected_berth_mark_start int,
    @expected_berth_mark_end int
AS
BEGIN
    INSERT INTO master_scn (scn_no, internal_scn, voy_no, vsl_id, vsl_name, stevedore, tally_clerk, sa, load_sa, ship_owner, ship_operator, conference, consortium, ship_line, dwt, grt, nrt, loa, displwt, draft, last_port, next_port, final_port, ship_class, ship_type, ship_sub_type, load_remark, disc_remark, disc_dwt, disc_mwt, load_dwt, load_mwt, eta, etd, ata, along_site, atd, berth_no, update_on, update_by, ship_flag, station, tugboat_id, tugboat_id2, tugboat_id3, expected_berth, expected_berth_mark_start, expected_berth_mark_end)
        VALUES (@scn_no, @internal_scn, @voy_no, @vsl_id, @vsl_name, @stevedore, @tally_clerk, @sa, @load_sa, @ship_owner, @ship_operator, @conference, @consortium, @ship_line, @dwt, @grt, @nrt, @loa, @displwt, @draft, @last_port, @next_port, @final_port, @ship_class, @ship_type, @ship_sub_type, @load_remark, @disc_remark, @disc_dwt, @disc_mwt, @load_dwt, @load_mwt, @eta, @etd, @ata, @along_site, @atd, @berth_no, @update_on, @update_by, @ship_flag, @station, @tugboat_id, @tugboat_id2, @tugboat_id3, @expected_berth, @expected_berth_mark_start, @expected_berth_mark_end);
END
GO

CREATE PROCEDURE sp_InsertMasterSCNCargo
    @scn_no nvarchar(10),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_owner nvarchar(35),
    @disc_owner nvarchar(35),
    @is_dg bit,
    @dg_code nvarchar(50),
    @rgo_type_code nvarchar(4)
AS
BEGIN
    INSERT INTO master_scn_cargo1 (scn_no, cargo_code, cargo_type, cargo_desc, cargo_remark, decl_disc_dwt, decl_disc_mwt, decl_disc_45, decl_load_dwt, decl_load_mwt, decl_load_45, load_owner, disc_owner, is_dg, dg_code, rgo_type_code)
        VALUES (@scn_no, @cargo_code, @cargo_type, @cargo_desc, @cargo_remark, @decl_disc_dwt, @decl_disc_mwt, @decl_disc_45, @decl_load_dwt, @decl_load_mwt, @decl_load_45, @load_owner, @disc_owner, @is_dg, @dg_code, @rgo_type_code);
END
GO

CREATE PROCEDURE sp_InsertMasterSCNCargoDtls
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @rgo_type_code nvarchar(4),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float
AS
BEGIN
    INSERT INTO master_scn_cargo_dtls (scn_no, internal_scn, rgo_type_code, cargo_code, cargo_type, cargo_desc, cargo_remark, decl_disc_dwt, decl_disc_mwt, decl_disc_45, decl_load_dwt, decl_load_mwt, decl_load_45)
        VALUES (@scn_no, @internal_scn, @rgo_type_code, @cargo_code, @cargo_type, @cargo_desc, @cargo_remark, @decl_disc_dwt, @decl_disc_mwt, @decl_disc_45, @decl_load_dwt, @decl_load_mwt, @decl_load_45);
END
GO

CREATE PROCEDURE sp_InsertMasterSCNPartner
    @scn_no nvarchar(10),
    @type nvarchar(1),
    @code nvarchar(14),
    @name nvarchar(50),
    @add1 nvarchar(50),
    @add2 nvarchar(50),
    @add3 nvarchar(50),
    @add4 nvarchar(50),
    @telNo nvarchar(50),
    @faxNo nvarchar(50),
    @authCode nvarchar(14)
AS
BEGIN
    INSERT INTO master_scn_partner (scn_no, type, code, name, add1, add2, add3, add4, telNo, faxNo, authCode)
        VALUES (@scn_no, @type, @code, @name, @add1, @add2, @add3, @add4, @telNo, @faxNo, @authCode);
END
GO

CREATE PROCEDURE sp_InsExportBookingCargo
    @own_refNo nvarchar(20),
    @cargo_class nvarchar(10),
    @cargo_type_code nvarchar(6),
    @cargo_type_desc nvarchar(50),
    @cargo_remark nvarchar(70)
AS
BEGIN
    INSERT INTO apply_export_booking_cargo (own_refNo, cargo_class, cargo_type_code, cargo_type_desc, cargo_remark)
        VALUES (@own_refNo, @cargo_class, @cargo_type_code, @cargo_type_desc, @cargo_remark);
END
GO

CREATE PROCEDURE sp_InsExportBookingHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @ied_no nvarchar(20),
    @exporter nvarchar(35),
    @ex_addr nvarchar(100),
    @consignee nvarchar(35),
    @con_addr nvarchar(100),
    @k2_regNo nvarchar(20),
    @k2_regOn datetime,
    @applicant_co nvarchar(35),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @scn_no nvarchar(4),
    @e_doc bit,
    @from_id nvarchar(14),
    @vsl_id nvarchar(15),
    @destination nvarchar(100),
    @ex_type nvarchar(1)
AS
BEGIN
    INSERT INTO apply_export_booking_hdr (own_refNo, roc_no, user_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, ied_no, exporter, ex_addr, consignee, con_addr, k2_regNo, k2_regOn, applicant_co, applicant_name, applicant_phone, from_glex, snrf, scn_no, e_doc, from_id, vsl_id, destination, ex_type)
        VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @ied_no, @exporter, @ex_addr, @consignee, @con_addr, @k2_regNo, @k2_regOn, @applicant_co, @applicant_name, @applicant_phone, @from_glex, @SNRF, @scn_no, @e_doc, @from_id, @vsl_id, @destination, @ex_type);
END
GO

CREATE PROCEDURE sp_InsExportBookingItm
    @own_refNo nvarchar(20),
    @cont_no nvarchar(17),
    @scn nvarchar(10),
    @RegNo nvarchar(10),
    @RegOn datetime
AS
BEGIN
    INSERT INTO apply_export_booking_itm (own_refNo, cont_no, scn, RegNo, RegOn)
        VALUES (@own_refNo, @cont_no, @scn, @RegNo, @RegOn);
END
GO

CREATE PROCEDURE sp_UpdApplyContStatusHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14) = NULL,
    @user_id nvarchar(14) = NULL,
    @refNo nvarchar(20) = NULL,
    @scn_no nvarchar(4) = NULL,
    @apply_on datetime = NULL,
    @apply_status nvarchar(1) = NULL,
    @apply_remark nvarchar(250) = NULL,
    @approve_by nvarchar(10) = NULL,
    @approve_on datetime = NULL,
    @approve_status nvarchar(1) = NULL,
    @approve_remark nvarchar(250) = NULL,
    @note nvarchar(250) = NULL,
    @payment_mode nvarchar(2) = NULL,
    @charge_to_acct nvarchar(10) = NULL,
    @applicant_co nvarchar(35) = NULL,
    @applicant_name nvarchar(50) = NULL,
    @applicant_phone nvarchar(15) = NULL,
    @change_status nvarchar(10) = NULL,
    @from_glex bit = NULL,
    @SNRF nvarchar(45) = NULL,
    @from_id nvarchar(14) = NULL,
    @e_doc bit = NULL,
    @required_on datetime = NULL,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_change_status_hdr
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            scn_no = @scn_no,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            payment_mode = @payment_mode,
            charge_to_acct = @charge_to_acct,
            applicant_co = @applicant_co,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            change_status = @change_status,
            from_glex = @from_glex,
            snrf = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc,
            required_on = @required_on
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdApplyContStatusItm
    @own_refNo nvarchar(20),
    @Original_own_refNo nvarchar(20),
    @cont_no nvarchar(20) = NULL,
    @weight float = NULL,
    @weight_unit nvarchar(3) = NULL,
    @receiver nvarchar(50) = NULL,
    @cargo_code nvarchar(4) = NULL,
    @cargo_desc nvarchar(50) = NULL,
    @Original_cont_no nvarchar(20) = NULL
AS
BEGIN
    UPDATE apply_change_status_itm
        SET own_refNo = @own_refNo,
            cont_no = @cont_no,
            weight = @weight,
            weight_unit = @weight_unit,
            receiver = @receiver,
            cargo_code = @cargo_code,
            cargo_desc = @cargo_desc
        WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_UpdApplyGatepassHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @in_out nvarchar(1),
    @in_out_on datetime,
    @cont_remark nvarchar(250),
    @haulier nvarchar(35),
    @trailer_1 nvarchar(10),
    @trailer_2 nvarchar(10),
    @smk_regNo nvarchar(20),
    @ref_iid nvarchar(20),
    @scn_no nvarchar(4),
    @applicant_co nvarchar(35),
    @applicant_name nvarchar(50),
    @applicant_ic nvarchar(15),
    @applicant_phone nvarchar(15),
    @eir_no nvarchar(10),
    @cont_No nvarchar(20),
    @cont_type nvarchar(2),
    @cont_size nvarchar(2),
    @cont_weight float,
    @cont_weight_unit nvarchar(3),
    @cont_seal nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @driver nvarchar(50),
    @driverIC nvarchar(20),
    @yard_location nvarchar(10),
    @Haulier_name nvarchar(50),
    @cont_status nvarchar(3),
    @boxOperator nvarchar(10),
    @boxOperator_name nvarchar(50),
    @ContAgent nvarchar(10),
    @ContAgent_name nvarchar(50),
    @expiry_on datetime,
    @gp_type nvarchar(1),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_gatepass_hdr
        SET own_refNo = @own_refNo,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            in_out = @in_out,
            in_out_on = @in_out_on,
            cont_remark = @cont_remark,
            haulier = @haulier,
            trailer_1 = @trailer_1,
            trailer_2 = @trailer_2,
            smk_regNo = @smk_regNo,
            ref_iid = @ref_iid,
            scn_no = @scn_no,
            applicant_co = @applicant_co,
            applicant_name = @applicant_name,
            applicant_ic = @applicant_ic,
            applicant_phone = @applicant_phone,
            eir_no = @eir_no,
            cont_No = @cont_No,
            cont_type = @cont_type,
            cont_size = @cont_size,
            cont_weight = @cont_weight,
            cont_weight_unit = @cont_weight_unit,
            cont_seal = @cont_seal,
            roc_no = @roc_no,
            user_id = @user_id,
            from_glex = @from_glex,
            snrf = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc,
            driver = @driver,
            driverIC = @driverIC,
            yard_location = @yard_location,
            Haulier_name = @Haulier_name,
            cont_status = @cont_status,
            boxOperator = @boxOperator,
            boxOperator_name = @boxOperator_name,
            ContAgent = @ContAgent,
            ContAgent_name = @ContAgent_name,
            expiry_on = @expiry_on,
            gp_type = @gp_type
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdApplyGatepassItm
    @own_refNo nvarchar(20),
    @cont_view_code varchar(1),
    @cont_part_code nvarchar(3),
    @cont_part_status nvarchar(2),
    @Original_cont_part_code nvarchar(3),
    @Original_cont_view_code varchar(1),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_gatepass_itm
        SET own_refNo = @own_refNo,
            cont_view_code = @cont_view_code,
            cont_part_code = @cont_part_code,
            cont_part_status = @cont_part_status
        WHERE own_refNo = @Original_own_refNo AND cont_view_code = @Original_cont_view_code AND cont_part_code = @Original_cont_part_code;
END
GO

CREATE PROCEDURE sp_UpdApplySCN
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @from_glex bit,
    @scn_no nvarchar(4),
    @internal_scn nvarchar(10),
    @int_sa_code nvarchar(4),
    @cust_agent_code nvarchar(6),
    @acc_holder_code nvarchar(10),
    @vsl_id nvarchar(5),
    @station nvarchar(3),
    @arrival_port nvarchar(5),
    @last_call nvarchar(5),
    @next_call nvarchar(5),
    @final_call nvarchar(5),
    @voy_no nvarchar(10),
    @reg_port nvarchar(50),
    @entry_point nvarchar(3),
    @load_remark nvarchar(250),
    @disc_remark nvarchar(250),
    @dg_on_board bit,
    @applicant nvarchar(50),
    @applicant_phone nvarchar(15),
    @applicant_ic nvarchar(15),
    @snrf nvarchar(45),
    @cancel bit,
    @latest bit,
    @source nvarchar(4),
    @e_doc bit,
    @from_id nvarchar(14),
    @disc_dwt float,
    @disc_mwt float,
    @load_dwt float,
    @load_mwt float,
    @entry_id nvarchar(10),
    @date_update datetime,
    @date_add datetime
AS
BEGIN
    UPDATE apply_scn
        SET roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            from_glex = @from_glex,
            scn_no = @scn_no,
            internal_scn = @internal_scn,
            int_sa_code = @int_sa_code,
            cust_agent_code = @cust_agent_code,
            acc_holder_code = @acc_holder_code,
            vsl_id = @vsl_id,
            station = @station,
            arrival_port = @arrival_port,
            last_call = @last_call,
            next_call = @next_call,
            final_call = @final_call,
            voy_no = @voy_no,
            reg_port = @reg_port,
            entry_point = @entry_point,
            load_remark = @load_remark,
            disc_remark = @disc_remark,
            dg_on_board = @dg_on_board,
            applicant = @applicant,
            applicant_phone = @applicant_phone,
            applicant_ic = @applicant_ic,
            snrf = @snrf,
            cancel = @cancel,
            latest = @latest,
            source = @source,
            e_doc = @e_doc,
            from_id = @from_id,
            disc_dwt = @disc_dwt,
            disc_mwt = @disc_mwt,
            load_dwt = @load_dwt,
            load_mwt = @load_mwt,
            entry_id = @entry_id,
            date_update = @date_update,
            date_add = @date_add
        WHERE own_refNo = @own_refNo;
END
GO

CREATE PROCEDURE sp_UpdApplySCNCargo
    @own_refNo nvarchar(20),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_owner nvarchar(35),
    @disc_owner nvarchar(35),
    @is_dg bit,
    @dg_code nvarchar(50),
    @rgo_type_code nvarchar(4),
    @Original_cargo_code nvarchar(4),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_scn_cargo
        SET own_refNo = @own_refNo,
            cargo_code = @cargo_code,
            cargo_type = @cargo_type,
            cargo_desc = @cargo_desc,
            cargo_remark = @cargo_remark,
            decl_disc_dwt = @decl_disc_dwt,
            decl_disc_mwt = @decl_disc_mwt,
            decl_disc_45 = @decl_disc_45,
            decl_load_dwt = @decl_load_dwt,
            decl_load_mwt = @decl_load_mwt,
            decl_load_45 = @decl_load_45,
            load_owner = @load_owner,
            disc_owner = @disc_owner,
            is_dg = @is_dg,
            dg_code = @dg_code,
            rgo_type_code = @rgo_type_code
        WHERE own_refNo = @Original_own_refNo AND cargo_code = @Original_cargo_code;
END
GO

CREATE PROCEDURE sp_UpdApplySCNCargoDtls
    @own_refNo nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @rgo_type_code nvarchar(4),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_m3 float,
    @disc_m3 float,
    @Original_cargo_code nvarchar(4),
    @Original_own_refNo nvarchar(20),
    @Original_rgo_type_code nvarchar(4)
AS
BEGIN
    UPDATE apply_scn_cargo_dtls
        SET own_refNo = @own_refNo,
            internal_scn = @internal_scn,
            scn_no = @scn_no,
            rgo_type_code = @rgo_type_code,
            cargo_code = @cargo_code,
            cargo_type = @cargo_type,
            cargo_desc = @cargo_desc,
            cargo_remark = @cargo_remark,
            decl_disc_dwt = @decl_disc_dwt,
            decl_disc_mwt = @decl_disc_mwt,
            decl_disc_45 = @decl_disc_45,
            decl_load_dwt = @decl_load_dwt,
            decl_load_mwt = @decl_load_mwt,
            decl_load_45 = @decl_load_45,
            load_m3 = @load_m3,
            disc_m3 = @disc_m3
        WHERE own_refNo = @Original_own_refNo AND cargo_code = @Original_cargo_code AND rgo_type_code = @Original_rgo_type_code;
END
GO

CREATE PROCEDURE sp_UpdApplySCNPartner
    @own_refNo nvarchar(20),
    @type nvarchar(1),
    @code nvarchar(14),
    @name nvarchar(50),
    @add1 nvarchar(50),
    @add2 nvarchar(50),
    @add3 nvarchar(50),
    @add4 nvarchar(50),
    @telNo nvarchar(50),
    @faxNo nvarchar(50),
    @authCode nvarchar(14)
AS
BEGIN
    UPDATE apply_scn_partner
        SET code = @code,
            name = @name,
            add1 = @add1,
            add2 = @add2,
            add3 = @add3,
            add4 = @add4,
            telNo = @telNo,
            faxNo = @faxNo,
            authCode = @authCode
        WHERE own_refNo = @own_refNo AND type = @type;
END
GO

CREATE PROCEDURE sp_UpdApplySCNPortOprt
    @own_refNo nvarchar(20),
    @port_operator nvarchar(6),
    @tugboat_Code nvarchar(5),
    @eta datetime,
    @etd datetime,
    @ata datetime,
    @along_site datetime,
    @atd datetime,
    @berth_no nvarchar(5),
    @cust_resp_scn varchar(max),
    @cust_resp_ata varchar(max),
    @cust_resp_etd varchar(max),
    @cust_resp_atd varchar(max),
    @Original_own_refNo nvarchar(20),
    @Original_port_operator nvarchar(6)
AS
BEGIN
    UPDATE apply_scn_port_oprt
        SET own_refNo = @own_refNo,
            port_operator = @port_operator,
            tugboat_Code = @tugboat_Code,
            eta = @eta,
            etd = @etd,
            ata = @ata,
            along_site = @along_site,
            atd = @atd,
            berth_no = @berth_no,
            cust_resp_scn = @cust_resp_scn,
            cust_resp_ata = @cust_resp_ata,
            cust_resp_etd = @cust_resp_etd,
            cust_resp_atd = @cust_resp_atd
        WHERE own_refNo = @Original_own_refNo AND port_operator = @Original_port_operator;
END
GO

CREATE PROCEDURE sp_UpdApplySCNVsl
    @own_refNo nvarchar(20),
    @vsl_id nvarchar(5),
    @tugboat_id1 nvarchar(5),
    @tugboat_id2 nvarchar(5),
    @tugboat_id3 nvarchar(5),
    @reg_date datetime,
    @ship_class nvarchar(2),
    @ship_type nvarchar(2),
    @ship_sub_type nvarchar(2),
    @conference nvarchar(3),
    @consortium nvarchar(3),
    @nationality nvarchar(3),
    @ship_flag nvarchar(3),
    @reg_port nvarchar(5),
    @call_sign nvarchar(10),
    @year_build int,
    @voyno nvarchar(10),
    @grt float,
    @grt_unit nvarchar(3),
    @nrt float,
    @nrt_unit nvarchar(3),
    @loa float,
    @loa_unit nvarchar(3),
    @dwt float,
    @dwt_unit nvarchar(3),
    @disp float,
    @disp_unit nvarchar(3),
    @beam float,
    @beam_unit nvarchar(3),
    @stdDraft float,
    @stdDraft_unit nvarchar(3),
    @capacity float,
    @capacity_unit nvarchar(3),
    @berthDraft float,
    @berthDraft_unit nvarchar(3),
    @afterBerth float,
    @afterBerth_unit nvarchar(3),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_scn_vsl
        SET own_refNo = @own_refNo,
            vsl_id = @vsl_id,
            tugboat_id1 = @tugboat_id1,
            tugboat_id2 = @tugboat_id2,
            tugboat_id3 = @tugboat_id3,
            reg_date = @reg_date,
            ship_class = @ship_class,
            ship_type = @ship_type,
            ship_sub_type = @ship_sub_type,
            conference = @conference,
            consortium = @consortium,
            nationality = @nationality,
            ship_flag = @ship_flag,
            reg_port = @reg_port,
            call_sign = @call_sign,
            year_build = @year_build,
            voyno = @voyno,
            grt = @grt,
            grt_unit = @grt_unit,
            nrt = @nrt,
            nrt_unit = @nrt_unit,
            loa = @loa,
            loa_unit = @loa_unit,
            dwt = @dwt,
            dwt_unit = @dwt_unit,
            disp = @disp,
            disp_unit = @disp_unit,
            beam = @beam,
            beam_unit = @beam_unit,
            stdDraft = @stdDraft,
            stdDraft_unit = @stdDraft_unit,
            capacity = @capacity,
            capacity_unit = @capacity_unit,
            berthDraft = @berthDraft,
            berthDraft_unit = @berthDraft_unit,
            afterBerth = @afterBerth,
            afterBerth_unit = @afterBerth_unit
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookBerth
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(4),
    @scn_no nvarchar(10),
    @request_berth nvarchar(5),
    @special_request nvarchar(250),
    @disc_qty float,
    @disc_unit nvarchar(3),
    @load_qty float,
    @load_unit nvarchar(3),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_berth
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            scn_no = @scn_no,
            request_berth = @request_berth,
            special_request = @special_request,
            disc_qty = @disc_qty,
            disc_unit = @disc_unit,
            load_qty = @load_qty,
            load_unit = @load_unit,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            SNRF = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookFoodHdr
    @own_refNo nvarchar(20),
    @user_id nvarchar(14),
    @roc_no nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(10),
    @charge_to_acct nvarchar(10),
    @custom_reg_no nvarchar(20),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @ttl_ton float,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_food_hdr
        SET own_refNo = @own_refNo,
            user_id = @user_id,
            roc_no = @roc_no,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            scn_no = @scn_no,
            charge_to_acct = @charge_to_acct,
            custom_reg_no = @custom_reg_no,
            book_date = @book_date,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            SNRF = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc,
            ttl_ton = @ttl_ton
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookFoodItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(1),
    @shift nvarchar(1),
    @required_on datetime,
    @required_amt float,
    @required_unit nvarchar(3),
    @remark nvarchar(250),
    @Original_opt_type nvarchar(1),
    @Original_own_refNo nvarchar(20),
    @Original_shift nvarchar(1)
AS
BEGIN
    UPDATE book_food_itm
        SET own_refNo = @own_refNo,
            opt_type = @opt_type,
            shift = @shift,
            required_on = @required_on,
            required_amt = @required_amt,
            required_unit = @required_unit,
            remark = @remark
        WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND shift = @Original_shift;
END
GO

CREATE PROCEDURE sp_UpdBookGangHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(14),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @charge_to_acct nvarchar(10),
    @tally_clerk nvarchar(14),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_gang_hdr
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            internal_scn = @internal_scn,
            scn_no = @scn_no,
            charge_to_acct = @charge_to_acct,
            tally_clerk = @tally_clerk,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            snrf = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookGangItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(2),
    @stevedore nvarchar(14),
    @shift nvarchar(1),
    @required_on datetime,
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @no_of_gang int,
    @remark nvarchar(250),
    @deleted bit,
    @Original_opt_type nvarchar(2),
    @Original_own_refNo nvarchar(20),
    @Original_required_on datetime,
    @Original_shift nvarchar(1),
    @Original_stevedore nvarchar(14)
AS
BEGIN
    UPDATE book_gang_itm
        SET own_refNo = @own_refNo,
            opt_type = @opt_type,
            stevedore = @stevedore,
            shift = @shift,
            required_on = @required_on,
            scn_no = @scn_no,
            internal_scn = @internal_scn,
            no_of_gang = @no_of_gang,
            remark = @remark,
            deleted = @deleted
        WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND stevedore = @Original_stevedore AND shift = @Original_shift AND required_on = @Original_required_on;
END
GO

CREATE PROCEDURE sp_UpdBookMachineryHdr
    @own_refNo nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @charge_to_acct nvarchar(10),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @Original_internal_scn nvarchar(10),
    @Original_own_refNo nvarchar(20),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    UPDATE book_machine_hdr
        SET own_refNo = @own_refNo,
            internal_scn = @internal_scn,
            scn_no = @scn_no,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            charge_to_acct = @charge_to_acct,
            book_date = @book_date,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            snrf = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookMachineryItm
    @own_refNo nvarchar(20),
    @type nvarchar(1),
    @equipment nvarchar(10),
    @used_from datetime,
    @used_to datetime,
    @required_no int,
    @location nvarchar(35),
    @remark nvarchar(250),
    @Original_equipment nvarchar(10),
    @Original_own_refNo nvarchar(20),
    @Original_type nvarchar(1)
AS
BEGIN
    UPDATE book_machine_itm
        SET own_refNo = @own_refNo,
            type = @type,
            equipment = @equipment,
            used_from = @used_from,
            used_to = @used_to,
            required_no = @required_no,
            location = @location,
            remark = @remark
        WHERE own_refNo = @Original_own_refNo AND type = @Original_type AND equipment = @Original_equipment;
END
GO

CREATE PROCEDURE sp_UpdBookPilot
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(5),
    @charge_to_acct nvarchar(10),
    @service_type nvarchar(3),
    @movement_type nvarchar(6),
    @required_on datetime,
    @remark nvarchar(250),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_pilotage
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            scn_no = @scn_no,
            charge_to_acct = @charge_to_acct,
            service_type = @service_type,
            movement_type = @movement_type,
            required_on = @required_on,
            remark = @remark,
            book_date = @book_date,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            snrf = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookSimultaneousHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14) = NULL,
    @user_id nvarchar(14) = NULL,
    @refNo nvarchar(20) = NULL,
    @apply_on datetime = NULL,
    @apply_status nvarchar(1) = NULL,
    @apply_remark nvarchar(250) = NULL,
    @approve_by nvarchar(10) = NULL,
    @approve_on datetime = NULL,
    @approve_remark nvarchar(250) = NULL,
    @approve_status nvarchar(1) = NULL,
    @scn_no nvarchar(4) = NULL,
    @berth nvarchar(8) = NULL,
    @applicant_name nvarchar(50) = NULL,
    @applicant_phone nvarchar(15) = NULL,
    @from_glex bit = NULL,
    @snrf nvarchar(45) = NULL,
    @from_id nvarchar(14) = NULL,
    @e_doc bit = NULL,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_simultaneous_hdr
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_remark = @approve_remark,
            approve_status = @approve_status,
            scn_no = @scn_no,
            berth = @berth,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            snrf = @snrf,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookSimultaneousItm
    @own_refNo nvarchar(20),
    @Original_own_refNo nvarchar(20),
    @opt_type bit = NULL,
    @sdl_no nvarchar(20) = NULL,
    @cargo_type nvarchar(4) = NULL,
    @chemical bit = NULL,
    @volume float = NULL,
    @requested_by nvarchar(10) = NULL,
    @requested_on datetime = NULL,
    @remark nvarchar(250) = NULL,
    @Original_cargo_type nvarchar(4) = NULL,
    @Original_opt_type bit = NULL,
    @Original_sdl_no nvarchar(20) = NULL
AS
BEGIN
    UPDATE book_simultaneous_itm
        SET own_refNo = @own_refNo,
            opt_type = @opt_type,
            sdl_no = @sdl_no,
            cargo_type = @cargo_type,
            chemical = @chemical,
            volume = @volume,
            requested_by = @requested_by,
            requested_on = @requested_on,
            remark = @remark
        WHERE own_refNo = @Original_own_refNo AND sdl_no = @Original_sdl_no AND cargo_type = @Original_cargo_type AND opt_type = @Original_opt_type;
END
GO

CREATE PROCEDURE sp_UpdBookWaterHdr
    @own_refNo nvarchar(20),
    @user_id nvarchar(14),
    @roc_no nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(6),
    @scn_no nvarchar(4),
    @charge_to_acct nvarchar(10),
    @service_type nvarchar(1),
    @book_date datetime,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @from_id nvarchar(14),
    @e_doc bit,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE book_water_hdr
        SET own_refNo = @own_refNo,
            user_id = @user_id,
            roc_no = @roc_no,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            scn_no = @scn_no,
            charge_to_acct = @charge_to_acct,
            service_type = @service_type,
            book_date = @book_date,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            SNRF = @SNRF,
            from_id = @from_id,
            e_doc = @e_doc
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdBookWaterItm
    @own_refNo nvarchar(20),
    @opt_type nvarchar(1),
    @shift nvarchar(1),
    @required_on datetime,
    @required_amt float,
    @required_unit nvarchar(3),
    @remark nvarchar(250),
    @Original_opt_type nvarchar(1),
    @Original_own_refNo nvarchar(20),
    @Original_shift nvarchar(1)
AS
BEGIN
    UPDATE book_water_itm
        SET own_refNo = @own_refNo,
            opt_type = @opt_type,
            shift = @shift,
            required_on = @required_on,
            required_amt = @required_amt,
            required_unit = @required_unit,
            remark = @remark
        WHERE own_refNo = @Original_own_refNo AND opt_type = @Original_opt_type AND shift = @Original_shift;
END
GO

CREATE PROCEDURE sp_UpdExportBookingCargo
    @own_refNo nvarchar(20),
    @cargo_class nvarchar(10),
    @cargo_type_code nvarchar(6),
    @cargo_type_desc nvarchar(50),
    @cargo_remark nvarchar(70),
    @Original_cargo_type_code nvarchar(6),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_export_booking_cargo
        SET own_refNo = @own_refNo,
            cargo_class = @cargo_class,
            cargo_type_code = @cargo_type_code,
            cargo_type_desc = @cargo_type_desc,
            cargo_remark = @cargo_remark
        WHERE own_refNo = @Original_own_refNo AND cargo_type_code = @Original_cargo_type_code;
END
GO

CREATE PROCEDURE sp_UpdExportBookingHdr
    @own_refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @refNo nvarchar(20),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @ied_no nvarchar(20),
    @exporter nvarchar(35),
    @ex_addr nvarchar(100),
    @consignee nvarchar(35),
    @con_addr nvarchar(100),
    @k2_regNo nvarchar(20),
    @k2_regOn datetime,
    @applicant_co nvarchar(35),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @from_glex bit,
    @SNRF nvarchar(45),
    @scn_no nvarchar(4),
    @e_doc bit,
    @from_id nvarchar(14),
    @vsl_id nvarchar(15),
    @destination nvarchar(100),
    @ex_type nvarchar(1),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_export_booking_hdr
        SET own_refNo = @own_refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            refNo = @refNo,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            ied_no = @ied_no,
            exporter = @exporter,
            ex_addr = @ex_addr,
            consignee = @consignee,
            con_addr = @con_addr,
            k2_regNo = @k2_regNo,
            k2_regOn = @k2_regOn,
            applicant_co = @applicant_co,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            from_glex = @from_glex,
            snrf = @SNRF,
            scn_no = @scn_no,
            e_doc = @e_doc,
            from_id = @from_id,
            vsl_id = @vsl_id,
            destination = @destination,
            ex_type = @ex_type
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdExportBookingItm
    @own_refNo nvarchar(20),
    @cont_no nvarchar(17),
    @scn nvarchar(10),
    @RegNo nvarchar(10),
    @RegOn datetime,
    @Original_cont_no nvarchar(17),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE apply_export_booking_itm
        SET own_refNo = @own_refNo,
            cont_no = @cont_no,
            scn = @scn,
            RegNo = @RegNo,
            RegOn = @RegOn
        WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_UpdInsCraneHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_by nvarchar(10),
    @approve_on datetime,
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @scn_no nvarchar(10),
    @sa nvarchar(4),
    @no_of_crane int,
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_craneseq_hdr
        SET own_refNo = @own_refNo,
            refNo = @refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            from_id = @from_id,
            SNRF = @SNRF,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_by = @approve_by,
            approve_on = @approve_on,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            scn_no = @scn_no,
            sa = @sa,
            no_of_crane = @no_of_crane,
            from_glex = @from_glex,
            e_doc = @e_doc,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdInsCraneItm
    @own_refNo nvarchar(20),
    @itm_index int,
    @bay nvarchar(10),
    @trx_type nvarchar(1),
    @con_20 int,
    @con_40 int,
    @con_45 int,
    @cont_total int,
    @cont_remark nvarchar(50),
    @Original_itm_index int,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_craneseq_itm
        SET own_refNo = @own_refNo,
            itm_index = @itm_index,
            bay = @bay,
            trx_type = @trx_type,
            con_20 = @con_20,
            con_40 = @con_40,
            con_45 = @con_45,
            cont_total = @cont_total,
            cont_remark = @cont_remark
        WHERE own_refNo = @Original_own_refNo AND itm_index = @Original_itm_index;
END
GO

CREATE PROCEDURE sp_UpdInsSKEHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_on datetime,
    @approve_by nvarchar(10),
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @scn_no nvarchar(10),
    @sa nvarchar(4),
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_skeload_hdr
        SET own_refNo = @own_refNo,
            refNo = @refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            from_id = @from_id,
            SNRF = @SNRF,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_on = @approve_on,
            approve_by = @approve_by,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            scn_no = @scn_no,
            sa = @sa,
            from_glex = @from_glex,
            e_doc = @e_doc,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdInsSKEItm
    @own_refNo nvarchar(20),
    @cont_no nvarchar(17),
    @cont_type nvarchar(2),
    @cont_size nvarchar(2),
    @cont_status nvarchar(3),
    @cont_ton float,
    @cont_height float,
    @cont_width float,
    @cont_operator_code nvarchar(10),
    @cont_operator_desc nvarchar(50),
    @load_seq int,
    @stowage_pos nvarchar(10),
    @exporter nvarchar(35),
    @cont_remark nvarchar(50),
    @Original_cont_no nvarchar(17),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_skeload_itm
        SET own_refNo = @own_refNo,
            cont_no = @cont_no,
            cont_type = @cont_type,
            cont_size = @cont_size,
            cont_status = @cont_status,
            cont_ton = @cont_ton,
            cont_height = @cont_height,
            cont_width = @cont_width,
            cont_operator_code = @cont_operator_code,
            cont_operator_desc = @cont_operator_desc,
            load_seq = @load_seq,
            stowage_pos = @stowage_pos,
            exporter = @exporter,
            cont_remark = @cont_remark
        WHERE own_refNo = @Original_own_refNo AND cont_no = @Original_cont_no;
END
GO

CREATE PROCEDURE sp_UpdInsStuffHdr
    @own_refNo nvarchar(20),
    @refNo nvarchar(20),
    @roc_no nvarchar(14),
    @user_id nvarchar(14),
    @from_id nvarchar(14),
    @SNRF nvarchar(45),
    @apply_on datetime,
    @apply_status nvarchar(1),
    @apply_remark nvarchar(250),
    @approve_on datetime,
    @approve_by nvarchar(10),
    @approve_status nvarchar(1),
    @approve_remark nvarchar(250),
    @note nvarchar(250),
    @sa nvarchar(4),
    @consignee nvarchar(35),
    @scn_no nvarchar(10),
    @stuff_date datetime,
    @destination nvarchar(5),
    @from_glex bit,
    @e_doc bit,
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_stuff_hdr
        SET own_refNo = @own_refNo,
            refNo = @refNo,
            roc_no = @roc_no,
            user_id = @user_id,
            from_id = @from_id,
            SNRF = @SNRF,
            apply_on = @apply_on,
            apply_status = @apply_status,
            apply_remark = @apply_remark,
            approve_on = @approve_on,
            approve_by = @approve_by,
            approve_status = @approve_status,
            approve_remark = @approve_remark,
            note = @note,
            sa = @sa,
            consignee = @consignee,
            scn_no = @scn_no,
            stuff_date = @stuff_date,
            destination = @destination,
            from_glex = @from_glex,
            e_doc = @e_doc,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone
        WHERE own_refNo = @Original_own_refNo;
END
GO

CREATE PROCEDURE sp_UpdInsStuffItm
    @own_refNo nvarchar(20),
    @cargo_itm int,
    @cargo_type nvarchar(20),
    @cargo_desc nvarchar(50),
    @cargo_mark nvarchar(70),
    @ton float,
    @m3 float,
    @ied_no nvarchar(20),
    @cont_no nvarchar(35),
    @cont_size nvarchar(3),
    @cont_remark nvarchar(50),
    @package_qty float,
    @package_unit nvarchar(3),
    @Original_cargo_itm int,
    @Original_own_refNo nvarchar(20)
AS
BEGIN
    UPDATE ins_stuff_itm
        SET own_refNo = @own_refNo,
            cargo_itm = @cargo_itm,
            cargo_type = @cargo_type,
            cargo_desc = @cargo_desc,
            cargo_mark = @cargo_mark,
            ton = @ton,
            m3 = @m3,
            ied_no = @ied_no,
            cont_no = @cont_no,
            cont_size = @cont_size,
            cont_remark = @cont_remark,
            package_qty = @package_qty,
            package_unit = @package_unit
        WHERE own_refNo = @Original_own_refNo AND cargo_itm = @Original_cargo_itm;
END
GO

CREATE PROCEDURE sp_UpdMasterSCN
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @voy_no nvarchar(10),
    @vsl_id nvarchar(5),
    @vsl_name nvarchar(50),
    @stevedore nvarchar(5),
    @tally_clerk nvarchar(5),
    @sa nvarchar(4),
    @load_sa nvarchar(4),
    @ship_owner nvarchar(4),
    @ship_operator nvarchar(1),
    @conference nvarchar(3),
    @consortium nvarchar(3),
    @ship_line nvarchar(3),
    @dwt float,
    @grt float,
    @nrt float,
    @loa float,
    @displwt float,
    @draft float,
    @last_port nvarchar(5),
    @next_port nvarchar(5),
    @final_port nvarchar(5),
    @ship_class nvarchar(2),
    @ship_type nvarchar(2),
    @ship_sub_type nvarchar(2),
    @load_remark nvarchar(250),
    @disc_remark nvarchar(250),
    @disc_dwt float,
    @disc_mwt float,
    @load_dwt float,
    @load_mwt float,
    @eta datetime,
    @etd datetime,
    @ata datetime,
    @along_site datetime,
    @atd datetime,
    @berth_no nvarchar(5),
    @update_on datetime,
    @update_by nvarchar(10),
    @ship_flag nvarchar(2),
    @station varchar(3),
    @tugboat_id nvarchar(5),
    @tugboat_id2 nvarchar(5),
    @tugboat_id3 nvarchar(5),
    @expected_berth nvarchar(5),
    @expected_berth_mark_start int,
    @expected_berth_mark_end int,
    @Original_scn_no nvarchar(10)
AS
BEGIN
    UPDATE master_scn
        SET scn_no = @scn_no,
            internal_scn = @internal_scn,
            voy_no = @voy_no,
            vsl_id = @vsl_id,
            vsl_name = @vsl_name,
            stevedore = @stevedore,
            tally_clerk = @tally_clerk,
            sa = @sa,
            load_sa = @load_sa,
            ship_owner = @ship_owner,
            ship_operator = @ship_operator,
            conference = @conference,
            consortium = @consortium,
            ship_line = @ship_line,
            dwt = @dwt,
            grt = @grt,
            nrt = @nrt,
            loa = @loa,
            displwt = @displwt,
            draft = @draft,
            last_port = @last_port,
            next_port = @next_port,
            final_port = @final_port,
            ship_class = @ship_class,
            ship_type = @ship_type,
            ship_sub_type = @ship_sub_type,
            load_remark = @load_remark,
            disc_remark = @disc_remark,
            disc_dwt = @disc_dwt,
            disc_mwt = @disc_mwt,
            load_dwt = @load_dwt,
            load_mwt = @load_mwt,
            eta = @eta,
            etd = @etd,
            ata = @ata,
            along_site = @along_site,
            atd = @atd,
            berth_no = @berth_no,
            update_on = @update_on,
            update_by = @update_by,
            ship_flag = @ship_flag,
            station = @station,
            tugboat_id = @tugboat_id,
            tugboat_id2 = @tugboat_id2,
            tugboat_id3 = @tugboat_id3,
            expected_berth = @expected_berth,
            expected_berth_mark_start = @expected_berth_mark_start,
            expected_berth_mark_end = @expected_berth_mark_end
        WHERE scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_UpdMasterSCNCargo
    @scn_no nvarchar(10),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @load_owner nvarchar(35),
    @disc_owner nvarchar(35),
    @is_dg bit,
    @dg_code nvarchar(50),
    @rgo_type_code nvarchar(4),
    @Original_cargo_code nvarchar(4),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    UPDATE master_scn_cargo1
        SET scn_no = @scn_no,
            cargo_code = @cargo_code,
            cargo_type = @cargo_type,
            cargo_desc = @cargo_desc,
            cargo_remark = @cargo_remark,
            decl_disc_dwt = @decl_disc_dwt,
            decl_disc_mwt = @decl_disc_mwt,
            decl_disc_45 = @decl_disc_45,
            decl_load_dwt = @decl_load_dwt,
            decl_load_mwt = @decl_load_mwt,
            decl_load_45 = @decl_load_45,
            load_owner = @load_owner,
            disc_owner = @disc_owner,
            is_dg = @is_dg,
            dg_code = @dg_code,
            rgo_type_code = @rgo_type_code
        WHERE scn_no = @Original_scn_no AND cargo_code = @Original_cargo_code;
END
GO

CREATE PROCEDURE sp_UpdMasterSCNCargoDtls
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @rgo_type_code nvarchar(4),
    @cargo_code nvarchar(4),
    @cargo_type nvarchar(50),
    @cargo_desc nvarchar(50),
    @cargo_remark nvarchar(50),
    @decl_disc_dwt float,
    @decl_disc_mwt float,
    @decl_disc_45 float,
    @decl_load_dwt float,
    @decl_load_mwt float,
    @decl_load_45 float,
    @Original_cargo_code nvarchar(4),
    @Original_internal_scn nvarchar(10),
    @Original_rgo_type_code nvarchar(4),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    UPDATE master_scn_cargo_dtls
        SET scn_no = @scn_no,
            internal_scn = @internal_scn,
            rgo_type_code = @rgo_type_code,
            cargo_code = @cargo_code,
            cargo_type = @cargo_type,
            cargo_desc = @cargo_desc,
            cargo_remark = @cargo_remark,
            decl_disc_dwt = @decl_disc_dwt,
            decl_disc_mwt = @decl_disc_mwt,
            decl_disc_45 = @decl_disc_45,
            decl_load_dwt = @decl_load_dwt,
            decl_load_mwt = @decl_load_mwt,
            decl_load_45 = @decl_load_45
        WHERE scn_no = @Original_scn_no AND cargo_code = @Original_cargo_code AND rgo_type_code = @Original_rgo_type_code;
END
GO

CREATE PROCEDURE sp_UpdMasterSCNPartner
    @scn_no nvarchar(10),
    @type nvarchar(1),
    @code nvarchar(14),
    @name nvarchar(50),
    @add1 nvarchar(50),
    @add2 nvarchar(50),
    @add3 nvarchar(50),
    @add4 nvarchar(50),
    @telNo nvarchar(50),
    @faxNo nvarchar(50),
    @authCode nvarchar(14),
    @Original_scn_no nvarchar(10),
    @Original_type nvarchar(1)
AS
BEGIN
    UPDATE master_scn_partner
        SET scn_no = @scn_no,
            type = @type,
            code = @code,
            name = @name,
            add1 = @add1,
            add2 = @add2,
            add3 = @add3,
            add4 = @add4,
            telNo = @telNo,
            faxNo = @faxNo,
            authCode = @authCode
        WHERE scn_no = @Original_scn_no AND type = @Original_type;
END
GO

-- ParaSetting: one row. ScnNo is the next ship-call number that GetNewSCNNo hands out
-- (year letter + 3 characters, last one 1-9, see GetNextSCNNo); ediCounter is raised by
-- every EDI file (edi/*.cs: "Update paraSetting set ediCounter=n").
INSERT INTO paraSetting (ScnNo, ediCounter) VALUES ('B001', 0);
-- VesselNumber: one counter per first letter of a vessel name; GetNewVslNo fails with
-- "Vessel number for code X has not been set yet." when the letter has no row.
INSERT INTO VesselNumber (code, Number) VALUES ('A', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('B', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('C', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('D', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('E', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('F', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('G', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('H', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('I', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('J', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('K', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('L', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('M', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('N', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('O', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('P', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('Q', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('R', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('S', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('T', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('U', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('V', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('W', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('X', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('Y', 1);
INSERT INTO VesselNumber (code, Number) VALUES ('Z', 1);
-- document: prefix and format per document type for GetNewDocRefNo.NewNumber (used when a
-- document is created locally, SaveXxx(bAdd = true)); without the row it stops with
-- "Please set the document setting first.". The counter itself lives in System_Counter
-- (type = doc_id, per month and year), the same row GetOwnRefNo uses, so the format
-- mirrors the own reference number: prefix + yy + MM + 4-digit counter (e.g. BB26120007).
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('AV', 'AV', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('AS', 'AS', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('GP', 'GP', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('SC', 'SC', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('CS', 'CS', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('CI', 'CI', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('EB', 'EB', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BB', 'BB', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BG', 'BG', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BW', 'BW', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BF', 'BF', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BM', 'BM', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BP', 'BP', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BS', 'BS', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('BO', 'BO', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('OS', 'OS', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('SV', 'SV', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('SKI', 'SKI', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('SKE', 'SKE', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('CRS', 'CRS', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('ST', 'ST', 'yyMM0000');
INSERT INTO document (doc_id, ref_prefix, ref_format) VALUES ('UST', 'UST', 'yyMM0000');
GO
