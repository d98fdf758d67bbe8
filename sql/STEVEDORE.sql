-- STEVEDORE: schema for the database reached through PortSqlMethod.sqlStv
-- (appSettings StvServer/StvDb/StvUser/StvPwd). Generated for SQL Server and for the TDS stand-in that runs it into SQLite.
-- Batches are separated by GO. Tables, then views, then procedures, then seed rows.

CREATE TABLE book_gang_hdr (
    book_No nvarchar(20) NOT NULL,
    internal_scn nvarchar(10) NOT NULL,
    scn_no nvarchar(10) NOT NULL,
    done bit NULL,
    applicant_name nvarchar(50) NULL,
    applicant_phone nvarchar(15) NULL,
    book_date datetime NULL,
    charge_to_acc nvarchar(35) NULL,
    dfa nvarchar(14) NULL,
    dsa nvarchar(14) NULL,
    lfa nvarchar(14) NULL,
    lsa nvarchar(14) NULL,
    ref_no nvarchar(20) NULL,
    roc_no nvarchar(10) NULL,
    sa nvarchar(14) NULL,
    split_charge bit NULL,
    tally_clerk nvarchar(14) NULL,
    user_id nvarchar(10) NULL,
    vsl_id nvarchar(15) NULL,
    vsl_name nvarchar(50) NULL,
    PRIMARY KEY (book_No, internal_scn, scn_no)
);
GO

CREATE TABLE Book_gang_itm (
    book_No nvarchar(20) NOT NULL,
    oprt_type nvarchar(10) NOT NULL,
    gang_co nvarchar(35) NOT NULL,
    shift nvarchar(5) NOT NULL,
    required_on datetime NOT NULL,
    internal_scn nvarchar(10) NULL,
    request_no nvarchar(15) NULL,
    no_of_gang int NULL,
    remark nvarchar(250) NULL,
    scn_no nvarchar(10) NULL,
    PRIMARY KEY (book_No, oprt_type, gang_co, shift, required_on)
);
GO

CREATE TABLE DailyGangList (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE DailyGangListItem (
    request_no nvarchar(15) NULL
);
GO

-- running number per prefix and day for sp_GetJobNo (its own table is not visible in the code)
CREATE TABLE JobCounter (
    prefix nvarchar(3) NOT NULL,
    apply_date nvarchar(10) NOT NULL,
    counter int NULL,
    PRIMARY KEY (prefix, apply_date)
);
GO

CREATE TABLE shift_cargo_hdr (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE shift_cargo_item (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE Stv_daily_cargo_gear_hdr (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE Stv_daily_cargo_gear_itm (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE stv_daily_job_shift (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE stv_hatch_itm (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE stv_lkk_hatch_hdr (
    request_no nvarchar(15) NULL
);
GO

CREATE TABLE stv_lkk_hdr (
    request_no nvarchar(15) NULL
);
GO

CREATE PROCEDURE sp_DelBookGang_Hdr
    @Original_book_No nvarchar(20),
    @Original_internal_scn nvarchar(10),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    DELETE FROM book_gang_hdr WHERE book_No = @Original_book_No AND internal_scn = @Original_internal_scn AND scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_DelBookGang_Itm
    @Original_book_No nvarchar(20),
    @Original_gang_co nvarchar(35),
    @Original_oprt_type nvarchar(10),
    @Original_required_on datetime,
    @Original_shift nvarchar(5)
AS
BEGIN
    DELETE FROM Book_gang_itm WHERE book_No = @Original_book_No AND oprt_type = @Original_oprt_type AND gang_co = @Original_gang_co AND shift = @Original_shift AND required_on = @Original_required_on;
END
GO

CREATE PROCEDURE sp_GetBookGangHdr
    @internal_scn nvarchar(10)
AS
BEGIN
    SELECT internal_scn,
            done,
            book_No,
            scn_no,
            applicant_name,
            applicant_phone,
            book_date,
            charge_to_acc,
            dfa,
            dsa,
            lfa,
            lsa,
            ref_no,
            roc_no,
            sa,
            split_charge,
            tally_clerk,
            user_id,
            vsl_id,
            vsl_name
        FROM book_gang_hdr
        WHERE internal_scn = @internal_scn;
END
GO

CREATE PROCEDURE sp_GetBookGangItm
    @internal_scn nvarchar(10)
AS
BEGIN
    SELECT internal_scn,
            request_no,
            book_No,
            gang_co,
            oprt_type,
            required_on,
            shift,
            no_of_gang,
            remark,
            scn_no
        FROM Book_gang_itm
        WHERE internal_scn = @internal_scn;
END
GO

CREATE PROCEDURE sp_GetJobNo
    @ss nvarchar(20) OUTPUT,
    @prefix nvarchar(3),
    @apply_date nvarchar(10)
AS
BEGIN
    DECLARE @n int;
    IF EXISTS (SELECT counter FROM JobCounter WHERE prefix = @prefix AND apply_date = @apply_date)
        UPDATE JobCounter SET counter = counter + 1 WHERE prefix = @prefix AND apply_date = @apply_date;
    ELSE
        INSERT INTO JobCounter (prefix, apply_date, counter) VALUES (@prefix, @apply_date, 1);
    SELECT @n = counter FROM JobCounter WHERE prefix = @prefix AND apply_date = @apply_date;
    SET @ss = @prefix + @apply_date + '-' + CAST(@n AS nvarchar(10));
END
GO

CREATE PROCEDURE sp_InsertBookGang_Hdr
    @book_No nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @vsl_id nvarchar(15),
    @vsl_name nvarchar(50),
    @ref_no nvarchar(20),
    @sa nvarchar(14),
    @lsa nvarchar(14),
    @dsa nvarchar(14),
    @lfa nvarchar(14),
    @dfa nvarchar(14),
    @charge_to_acc nvarchar(35),
    @split_charge bit,
    @book_date datetime,
    @roc_no nvarchar(10),
    @user_id nvarchar(10),
    @tally_clerk nvarchar(14),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @done bit
AS
BEGIN
    INSERT INTO book_gang_hdr (book_No, internal_scn, scn_no, vsl_id, vsl_name, ref_no, sa, lsa, dsa, lfa, dfa, charge_to_acc, split_charge, book_date, roc_no, user_id, tally_clerk, applicant_name, applicant_phone, done)
        VALUES (@book_No, @internal_scn, @scn_no, @vsl_id, @vsl_name, @ref_no, @sa, @lsa, @dsa, @lfa, @dfa, @charge_to_acc, @split_charge, @book_date, @roc_no, @user_id, @tally_clerk, @applicant_name, @applicant_phone, @done);
END
GO

CREATE PROCEDURE sp_InsertBookGang_Itm
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @book_No nvarchar(20),
    @oprt_type nvarchar(10),
    @gang_co nvarchar(35),
    @shift nvarchar(5),
    @required_on datetime,
    @no_of_gang int,
    @request_no nvarchar(15),
    @remark nvarchar(250)
AS
BEGIN
    INSERT INTO Book_gang_itm (scn_no, internal_scn, book_No, oprt_type, gang_co, shift, required_on, no_of_gang, request_no, remark)
        VALUES (@scn_no, @internal_scn, @book_No, @oprt_type, @gang_co, @shift, @required_on, @no_of_gang, @request_no, @remark);
END
GO

CREATE PROCEDURE sp_UpdBookGang_Hdr
    @book_No nvarchar(20),
    @internal_scn nvarchar(10),
    @scn_no nvarchar(10),
    @vsl_id nvarchar(15),
    @vsl_name nvarchar(50),
    @ref_no nvarchar(20),
    @sa nvarchar(14),
    @lsa nvarchar(14),
    @dsa nvarchar(14),
    @lfa nvarchar(14),
    @dfa nvarchar(14),
    @charge_to_acc nvarchar(35),
    @split_charge bit,
    @book_date datetime,
    @roc_no nvarchar(10),
    @user_id nvarchar(10),
    @tally_clerk nvarchar(14),
    @applicant_name nvarchar(50),
    @applicant_phone nvarchar(15),
    @done bit,
    @Original_book_No nvarchar(20),
    @Original_internal_scn nvarchar(10),
    @Original_scn_no nvarchar(10)
AS
BEGIN
    UPDATE book_gang_hdr
        SET book_No = @book_No,
            internal_scn = @internal_scn,
            scn_no = @scn_no,
            vsl_id = @vsl_id,
            vsl_name = @vsl_name,
            ref_no = @ref_no,
            sa = @sa,
            lsa = @lsa,
            dsa = @dsa,
            lfa = @lfa,
            dfa = @dfa,
            charge_to_acc = @charge_to_acc,
            split_charge = @split_charge,
            book_date = @book_date,
            roc_no = @roc_no,
            user_id = @user_id,
            tally_clerk = @tally_clerk,
            applicant_name = @applicant_name,
            applicant_phone = @applicant_phone,
            done = @done
        WHERE book_No = @Original_book_No AND internal_scn = @Original_internal_scn AND scn_no = @Original_scn_no;
END
GO

CREATE PROCEDURE sp_UpdBookGang_Itm
    @scn_no nvarchar(10),
    @internal_scn nvarchar(10),
    @book_No nvarchar(20),
    @oprt_type nvarchar(10),
    @gang_co nvarchar(35),
    @shift nvarchar(5),
    @required_on datetime,
    @no_of_gang int,
    @request_no nvarchar(15),
    @remark nvarchar(250),
    @Original_book_No nvarchar(20),
    @Original_gang_co nvarchar(35),
    @Original_oprt_type nvarchar(10),
    @Original_required_on datetime,
    @Original_shift nvarchar(5)
AS
BEGIN
    UPDATE Book_gang_itm
        SET scn_no = @scn_no,
            internal_scn = @internal_scn,
            book_No = @book_No,
            oprt_type = @oprt_type,
            gang_co = @gang_co,
            shift = @shift,
            required_on = @required_on,
            no_of_gang = @no_of_gang,
            request_no = @request_no,
            remark = @remark
        WHERE book_No = @Original_book_No AND oprt_type = @Original_oprt_type AND gang_co = @Original_gang_co AND shift = @Original_shift AND required_on = @Original_required_on;
END
GO
