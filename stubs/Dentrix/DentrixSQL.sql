-- Stand-in for an office's Dentrix c-treeACE database, on this machine's PostgreSQL server: the
-- login that DentrixHelper.GetConnectionString_G5_G6 carries, the `admin` tables and views the
-- Dentrix adapter's queries read, the c-treeACE functions they call that PostgreSQL lacks, and a
-- small practice dated in the weeks before today, after the office's last pull date; its old rows
-- have fixed dates well before that date (2026-11-01 in the seed). Loaded again by
-- stubs/with-standins.sh; the ODBC data source is stubs/Dentrix/odbc.ini.
SET client_min_messages = warning;
DROP DATABASE IF EXISTS "DentrixSQL" WITH (FORCE);
-- The login may not log in until Dentrix's CreateUser tool (stubs/Dentrix/Install/CreateUser.exe)
-- lets it; as on a real server, a reload keeps what the tool gave.
DO $$BEGIN
    IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'YOUR_UID') THEN
        CREATE ROLE "YOUR_UID" NOLOGIN PASSWORD 'YOUR_PASSWORD';
    END IF;
END$$;
CREATE DATABASE "DentrixSQL" OWNER "YOUR_UID";
\connect "DentrixSQL"
SET ROLE "YOUR_UID";

-- year(date) and string concatenation with +.
CREATE FUNCTION year(date) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::integer';
CREATE FUNCTION text_plus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = text_plus);

CREATE SCHEMA admin;
SET search_path = admin, public;

-- Definitions: 6 payment types, 9 adjustment types, 25 provider specialties, 31 appointment
-- statuses, 4 billing types, 30 appointment reasons.
CREATE TABLE fulldef (defid integer PRIMARY KEY, deftype integer, descript varchar(60), automodifiedtimestamp timestamp);
CREATE TABLE proccode (proccodeid integer PRIMARY KEY, adacode varchar(10), descript varchar(100), multicode integer,
    multicode1id integer, multicode2id integer, multicode3id integer, multicode4id integer,
    multicode5id integer, multicode6id integer, multicode7id integer, multicode8id integer);
CREATE VIEW v_proccodes AS SELECT proccodeid, adacode FROM proccode;
CREATE TABLE employer (empid integer PRIMARY KEY, name varchar(60));
CREATE TABLE inscarrier (insid integer PRIMARY KEY, insconame varchar(60), groupname varchar(60), empid integer, feesched integer);
CREATE TABLE insured (insuredid integer PRIMARY KEY, insplanid integer);
CREATE TABLE feeschedulenames (feeschedcategoryid integer PRIMARY KEY, feename varchar(60));
CREATE TABLE feeschedule (feeschedcategoryid integer, proccodeid integer, amt numeric(10,2), automodifiedtimestamp timestamp);
-- Resources: type 1 providers, type 2 operatories.
CREATE TABLE rsc (rscid varchar(5) PRIMARY KEY, rsctype integer, firstname varchar(30), lastname varchar(30), specialty integer);
CREATE TABLE patient (patid integer PRIMARY KEY, chartnum varchar(10), provid1 varchar(5), provid2 varchar(5), gender integer, status integer,
    firstvisitdate date, lastvisitdate date, consentdate date, birthdate date, priminsuredid integer, guarid integer,
    secinsuredid integer, lastmissedappt date);
-- Each code slot holds either a charted procedure (fullproclog.procid) or a procedure code.
CREATE TABLE appt (apptid integer PRIMARY KEY, apptreason varchar(60), patid integer, opid varchar(5), provid varchar(5), apptlen integer,
    amt numeric(10,2), status integer, createdate date, apptdate date, brokendate date, timehr integer, timemin integer,
    apptbrokenclass integer, codeid1 integer DEFAULT 0, codeid2 integer DEFAULT 0, codeid3 integer DEFAULT 0,
    codeid4 integer DEFAULT 0, codeid5 integer DEFAULT 0, codeid6 integer DEFAULT 0, codeid7 integer DEFAULT 0,
    codeid8 integer DEFAULT 0, codeid9 integer DEFAULT 0, codeid10 integer DEFAULT 0, codeid11 integer DEFAULT 0,
    codeid12 integer DEFAULT 0, codeid13 integer DEFAULT 0, codeid14 integer DEFAULT 0, codeid15 integer DEFAULT 0,
    codeid16 integer DEFAULT 0, codeid17 integer DEFAULT 0, codeid18 integer DEFAULT 0, codeid19 integer DEFAULT 0,
    codeid20 integer DEFAULT 0);
-- Procedure log classes: 0 procedures, 1 payments, 2 adjustments, 3 insurance payments.
CREATE TABLE fullproclog (procid integer PRIMARY KEY, proclogclass integer, proclogorder integer, txcaseid integer, patid integer,
    guarid integer, procdate date, createdate date, proccodeid integer, provid varchar(5), amt numeric(10,2),
    amtpriminspaid numeric(10,2), amtsecinspaid numeric(10,2), amtpreauth numeric(10,2), amtsecpreauthdollar numeric(10,2),
    amtsecpreauthcents numeric(10,2), materialcost numeric(10,2), labexpense numeric(10,2), chartstatus integer, authstatus integer);
CREATE TABLE claim (claimid integer PRIMARY KEY, patid integer, datesent date, totalbilled numeric(10,2), est numeric(10,2),
    resentdate date, datereceived date, claimtype integer, status integer);
CREATE TABLE referral (refid integer PRIMARY KEY, firstname varchar(30), lastname varchar(30), nonpersonflag smallint);
CREATE TABLE refacts (refactsid integer PRIMARY KEY, refactstype integer, refid integer, refactdate date, refbytype integer, patid integer);
CREATE TABLE aging (guarid integer, aging0to30 numeric(10,2), aging31to60 numeric(10,2), aging61to90 numeric(10,2),
    aging91plus numeric(10,2), billingtype integer);
-- Units: -124 years, -125 months, -126 weeks, anything else days.
CREATE TABLE recalltype (recallid integer PRIMARY KEY, descript varchar(60), unit integer, qty integer, flags integer);
CREATE TABLE recallpending (patid integer, recallid integer, duedate date, priordate date, setdate date);
CREATE VIEW v_appt_status_codes AS SELECT defid, descript FROM fulldef WHERE deftype = 31;
CREATE VIEW v_billing_types AS SELECT defid AS def_id, descript FROM fulldef WHERE deftype = 4;
CREATE VIEW v_initial_reasons AS SELECT descript, automodifiedtimestamp AS modified_time_stamp FROM fulldef WHERE deftype = 30;

INSERT INTO fulldef VALUES (101, 6, 'Check', now()), (102, 6, 'Cash', now()), (103, 6, 'Credit Card', now()),
    (201, 9, 'Courtesy Discount', now()), (202, 9, 'Collection Adjustment', now()),
    (301, 25, 'General dentist', now()), (302, 25, 'Registered hygienist', now()),
    (401, 31, 'Confirmed', now()), (402, 31, 'Left message', now()),
    (501, 4, 'Standard billing', now()), (502, 4, 'Insurance only', now()), (601, 30, 'New patient exam', now());
INSERT INTO proccode VALUES (1, 'D0120', 'Periodic oral evaluation', 0, 0, 0, 0, 0, 0, 0, 0, 0),
    (2, 'D1110', 'Prophylaxis - adult', 0, 0, 0, 0, 0, 0, 0, 0, 0),
    (3, 'D2391', 'Resin-based composite - one surface, posterior', 0, 0, 0, 0, 0, 0, 0, 0, 0),
    (4, 'D0274', 'Bitewings - four radiographic images', 0, 0, 0, 0, 0, 0, 0, 0, 0),
    (5, 'D0150', 'New patient visit', 1, 1, 4, 0, 0, 0, 0, 0, 0),
    (9, NULL, 'Payment', 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO employer VALUES (1, 'ACME Corp'), (2, 'Globex');
INSERT INTO inscarrier VALUES (11, 'Delta Dental', 'ACME Group', 1, 2), (12, 'MetLife', 'Globex Group', 2, 1);
INSERT INTO insured VALUES (21, 11), (22, 12), (23, 11);
INSERT INTO feeschedulenames VALUES (1, 'Standard'), (2, 'Delta PPO');
INSERT INTO feeschedule VALUES (1, 1, 55, now()), (1, 2, 95, now()), (1, 3, 180, now()), (1, 4, 70, now()), (2, 1, 45, now()), (2, 2, 80, now());
INSERT INTO rsc VALUES ('DDS1', 1, 'Alice', 'Ames', 301), ('HYG1', 1, 'Bella', 'Bell', 302), ('DDS2', 1, 'Carl', 'Cole', 301),
    ('OP1', 2, 'Operatory', 'One', 0);
INSERT INTO patient VALUES
    (1, 'ADAM01', 'DDS1', 'HYG1', 2, 1, date '2025-10-10', current_date - 10, date '2025-10-10', '1980-04-12', 21, 1, 22, NULL),
    (2, 'BAKE01', 'DDS1', 'HYG1', 1, 1, current_date - 300, current_date - 5, current_date - 300, '1975-09-30', 23, 2, 0, current_date - 20),
    (3, 'BAKE02', 'DDS2', 'HYG1', 2, 1, current_date - 200, current_date - 30, current_date - 200, '2010-01-05', 0, 2, 22, NULL),
    (4, 'DIAZ01', 'DDS2', 'HYG1', 1, 2, '1700-01-01', date '2025-10-10', date '2025-10-10', '1960-02-02', 0, 4, 0, current_date - 12);
INSERT INTO fullproclog (procid, proclogclass, proclogorder, txcaseid, patid, guarid, procdate, createdate, proccodeid, provid, amt,
    amtpriminspaid, amtsecinspaid, amtpreauth, amtsecpreauthdollar, amtsecpreauthcents, materialcost, labexpense, chartstatus, authstatus) VALUES
    (1001, 0, 0, 0, 1, 1, current_date - 10, current_date - 10, 1, 'DDS1', 55, 40, 0, 0, 0, 0, 0, 0, 102, 0),
    (1002, 0, 0, 0, 1, 1, current_date - 10, current_date - 10, 2, 'HYG1', 95, 70, 10, 0, 0, 0, 0, 0, 102, 0),
    (1003, 0, 0, 7, 2, 2, current_date - 5, current_date - 6, 3, 'DDS1', 180, 0, 0, 120, 0, 0, 15, 30, 105, 1),
    (1004, 0, 0, 8, 3, 2, current_date + 7, current_date - 2, 4, 'DDS2', 70, 0, 0, 0, 0, 0, 0, 0, 105, 0),
    (1101, 1, 101, 0, 1, 1, current_date - 9, current_date - 9, 9, 'DDS1', -50, 0, 0, 0, 0, 0, 0, 0, 90, 0),
    (1102, 1, 102, 0, 2, 2, current_date - 4, current_date - 4, 9, 'DDS1', -30, 0, 0, 0, 0, 0, 0, 0, 90, 0),
    (1103, 1, 999, 0, 3, 2, current_date - 3, current_date - 3, 9, 'DDS2', -20, 0, 0, 0, 0, 0, 0, 0, 90, 0),
    (1104, 1, 101, 0, 1, 1, date '2025-10-10', date '2025-10-10', 9, 'DDS1', -75, 0, 0, 0, 0, 0, 0, 0, 90, 0),
    (1201, 3, 0, 0, 1, 1, current_date - 3, current_date - 3, 9, 'DDS1', -90, 80, 10, 0, 0, 0, 0, 0, 90, 0),
    (1301, 2, 201, 0, 2, 2, current_date - 4, current_date - 4, 3, 'DDS1', -20, 0, 0, 0, 0, 0, 0, 0, 90, 0),
    (1302, 2, 202, 0, 1, 1, current_date - 2, current_date - 2, NULL, 'DDS1', -15, 0, 0, 0, 0, 0, 0, 0, 90, 0);
INSERT INTO appt (apptid, apptreason, patid, opid, provid, apptlen, amt, status, createdate, apptdate, brokendate, timehr, timemin,
    apptbrokenclass, codeid1, codeid2) VALUES
    (5001, 'Recall', 1, 'OP1', 'HYG1', 60, 150, 401, current_date - 30, current_date - 10, NULL, 9, 0, 0, 1001, 2),
    (5002, 'Filling', 2, 'OP1', 'DDS1', 90, 180, 401, current_date - 20, current_date - 5, NULL, 14, 30, 0, 1003, 0),
    (5003, 'Bitewings', 3, 'OP1', 'DDS2', 30, 70, 402, current_date - 2, current_date + 7, NULL, 11, 15, 0, 4, 1004),
    (5004, 'Exam', 4, 'OP1', 'DDS2', 30, 55, 402, '1850-01-01', date '2025-10-10', current_date - 12, 8, 0, 1, 1, 0),
    (5005, 'Exam', 4, 'OP1', 'DDS2', 30, 55, 401, date '2025-09-20', date '2025-10-10', NULL, 8, 0, 0, 1, 0);
INSERT INTO claim VALUES (1, 1, current_date - 9, 150, 110, NULL, NULL, 2, 1);
INSERT INTO referral VALUES (1, ' Rob ', ' Ross ', 0), (2, 'Sunrise', 'Clinic', 1);
INSERT INTO refacts VALUES (1, 1, 1, current_date - 8, 2, 1), (2, 1, 2, current_date - 6, 2, 2), (3, 1, 1, date '2025-10-10', 2, 4);
INSERT INTO aging VALUES (1, 120, 40, 0, 0, 501), (2, 0, 0, 0, 0, 501), (0, 10, 0, 0, 0, 501), (3, 0, 0, 25, 10, 502);
INSERT INTO recalltype VALUES (1, 'Annual exam', -124, 1, 0), (2, 'Prophy', -125, 6, 0), (3, 'Perio check', -126, 2, 0),
    (4, 'Post-op', -127, 10, 0), (5, 'Retired recall', -125, 3, 1);
INSERT INTO recallpending VALUES (1, 2, current_date + 20, current_date - 160, current_date - 160),
    (2, 1, current_date + 40, '1800-01-01', current_date - 300), (3, 2, NULL, current_date - 100, current_date - 100);
