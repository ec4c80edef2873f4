-- The job database: job tables in schema public, PORT and PROFILE in schema dbo, so that the
-- queries' <TableDB>.dbo.PORT resolves in this same database. Only the columns the code reads.
CREATE TABLE JOBFILE (
    JOB_NO varchar(20) NOT NULL,
    BRANCH varchar(10) NOT NULL,
    TRX_TYPE varchar(10),
    CUST_NAME varchar(60),
    L_TRADER varchar(10),
    O_TRADER varchar(10),
    N_PARTY varchar(10),
    MARKING varchar(200),
    GOOD_DESC1 varchar(100),
    GOOD_DESC2 varchar(100),
    CUSTOM_STATION varchar(30),
    REMARK varchar(200),
    BY_USER varchar(20),
    OPEN_DATE date,
    INVDATE date,
    PRIMARY KEY (JOB_NO, BRANCH)
);

CREATE TABLE JCOMBINE (
    JOB_NO varchar(20) NOT NULL,
    BRANCH varchar(10) NOT NULL,
    SUB_JOB varchar(10) NOT NULL,
    WEIGHT numeric(12, 3),
    WT_UNIT varchar(10),
    VOLUME numeric(12, 3),
    VOL_UNIT varchar(10),
    PRIMARY KEY (JOB_NO, BRANCH, SUB_JOB)
);

CREATE TABLE SEAFILE (
    JOB_NO varchar(20) NOT NULL,
    BRANCH varchar(10) NOT NULL,
    SUB_JOB varchar(10) NOT NULL,
    VESSEL_ID varchar(20),
    VESSEL varchar(60),
    VOY_NO varchar(20),
    ETA_DATE date,
    SCN varchar(20),
    LOAD_PORT varchar(10),
    DISC_PORT varchar(10),
    VIA_PORT varchar(10),
    PRIMARY KEY (JOB_NO, BRANCH, SUB_JOB)
);

-- CATEGORY '1' is the L_ party, '2' the O_ party and '3' the N_ party.
CREATE TABLE JOBTRD (
    JOB_NO varchar(20) NOT NULL,
    BRANCH varchar(10) NOT NULL,
    SUB_JOB varchar(10) NOT NULL,
    CATEGORY char(1) NOT NULL,
    NAME varchar(60),
    ADDRESS1 varchar(60),
    ADDRESS2 varchar(60),
    ADDRESS3 varchar(60),
    ADDRESS4 varchar(60),
    PRIMARY KEY (JOB_NO, BRANCH, SUB_JOB, CATEGORY)
);

CREATE TABLE JCONTAINE (
    JOB_NO varchar(20) NOT NULL,
    BRANCH varchar(10) NOT NULL,
    CT_NO varchar(15) NOT NULL,
    SEAL_NO varchar(20),
    PRIMARY KEY (JOB_NO, BRANCH, CT_NO)
);

CREATE SCHEMA dbo;

CREATE TABLE dbo.PORT (
    CODE varchar(10) PRIMARY KEY,
    DESC1 varchar(60)
);

-- CTRL_CHAR holds the company name encoded with RASecurity.EnDecrypt; the row BRANCH '@' is the company's.
CREATE TABLE dbo.PROFILE (
    BRANCH varchar(10) PRIMARY KEY,
    CTRL_CHAR varchar(100)
);
