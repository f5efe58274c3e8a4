-- Stand-in for an office's Eaglesoft SQL Anywhere database, on this machine's PostgreSQL server
-- (port 6597): the login of the default Eaglesoft connection string, the tables and columns the
-- Eaglesoft adapter's queries read, the SQL Anywhere functions they call that PostgreSQL lacks
-- (the SQL Anywhere provider stand-in rewrites the rest of their syntax), and a small practice
-- dated in the weeks before today, after the office's last pull date; its old rows have fixed
-- dates well before that date (2026-11-01 in the seed). Loaded again by stubs/with-standins.sh.
SET client_min_messages = warning;
DROP DATABASE IF EXISTS "DENTSERV" WITH (FORCE);
DROP ROLE IF EXISTS dba;
CREATE ROLE dba LOGIN PASSWORD 'sql';
CREATE DATABASE "DENTSERV" OWNER dba;
\connect "DENTSERV"
SET ROLE dba;

-- DATEDIFF(unit, from, to) counts the unit's boundaries crossed; DAYS(from, to) the days; + joins text.
CREATE FUNCTION datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
    'SELECT CASE lower($1) WHEN ''day'' THEN $3::date - $2::date
        ELSE ((extract(epoch FROM date_trunc(''minute'', $3)) - extract(epoch FROM date_trunc(''minute'', $2))) / 60)::integer END';
CREATE FUNCTION days(timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT $2::date - $1::date';
CREATE FUNCTION text_plus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = text_plus);

CREATE TABLE paytype (paytype_id integer PRIMARY KEY, description varchar(40));
CREATE TABLE services (service_code varchar(10) PRIMARY KEY, ada_code varchar(10), description varchar(100));
CREATE TABLE adjustment_type (adjustment_type_id integer PRIMARY KEY, description varchar(40));
CREATE TABLE insurance_company (insurance_company_id integer PRIMARY KEY, name varchar(60), status char(1));
CREATE TABLE employer (employer_id integer PRIMARY KEY, insurance_company_id integer, name varchar(60), group_name varchar(30), fee_schedule integer);
CREATE TABLE standard_fee (standard_fee_id integer PRIMARY KEY, standard_fee_description varchar(60), active char(1));
CREATE TABLE standard_fee_fees (standard_fee_id integer, service_code varchar(10), fee numeric(10,2));
CREATE TABLE positions (position_id integer PRIMARY KEY, description varchar(40));
CREATE TABLE provider (provider_id varchar(5) PRIMARY KEY, first_name varchar(30), last_name varchar(30), position_id integer);
CREATE TABLE appt_types (type_id integer PRIMARY KEY, description varchar(40));
-- Classification 16 is a missed appointment; 32 and 64 are not the office's own.
CREATE TABLE appointment (appointment_id integer PRIMARY KEY, patient_id integer, start_time timestamp, end_time timestamp,
    classification integer, location_id integer, appointment_type_id integer, confirmation_status varchar(20),
    dollars_scheduled numeric(10,2), date_appointed timestamp);
CREATE TABLE appointment_provider (appointment_id integer, provider_id varchar(5), start_time timestamp, end_time timestamp);
CREATE TABLE planned_services (line_number integer, appt_id integer, patient_id integer, provider_id varchar(5), service_code varchar(10),
    fee numeric(10,2), status char(1), date_planned timestamp);
CREATE TABLE treatment_plans (treatment_plan_id integer PRIMARY KEY, description varchar(40));
CREATE TABLE treatment_plan_items (treatment_plan_id integer, line_number integer, patient_id integer);
CREATE TABLE patient (patient_id integer PRIMARY KEY, first_name varchar(30), last_name varchar(30), sex char(1), birth_date date,
    status char(1), responsible_party integer, preferred_dentist varchar(5), preferred_hygienist varchar(5), first_visit_date date,
    last_date_seen date, hipaa_consent_date date, prim_employer_id integer, sec_employer_id integer, date_entered timestamp,
    current_bal numeric(10,2), thirty_day numeric(10,2), sixty_day numeric(10,2), ninety_day numeric(10,2),
    contract_balance numeric(10,2), estimated_insurance numeric(10,2));
-- Types: S service, A and Y payments, P and I insurance payments, others adjustments and charges.
-- Impacts: P patient, C collections, A and D adjustments.
CREATE TABLE transactions_header (tran_num integer PRIMARY KEY, statement_num integer, resp_party_id integer, service_code varchar(10),
    lab_fee numeric(10,2), lab_fee2 numeric(10,2), tran_date timestamp, date_entered timestamp, type char(1), impacts char(1),
    status char(1), paid_primary numeric(10,2), paid_secondary numeric(10,2), est_primary numeric(10,2), est_secondary numeric(10,2),
    aging_date date, claim_id integer, paytype_id integer, adjustment_type integer, description varchar(60), discount_surcharge numeric(10,2));
CREATE TABLE transactions_detail (tran_num integer, patient_id integer, amount numeric(10,2), provider_id varchar(5),
    collections_go_to varchar(5), status integer);
CREATE TABLE insurance_claim (claim_id integer PRIMARY KEY, prim_status char(1), sec_status char(1));
CREATE TABLE other_referral (other_referral_id integer PRIMARY KEY, name varchar(60), notes varchar(200));
CREATE TABLE referred_by (referred_patient integer, patient_id integer, provider_id varchar(5), other_referral_id integer);
CREATE TABLE recalls (recall_id integer PRIMARY KEY, interval_type char(1), interval integer, description varchar(60));
CREATE TABLE patient_recalls (patient_id integer, recall_id integer, next_recall_date date, last_recall_date date, date_added date);

INSERT INTO paytype VALUES (1, 'Check'), (2, 'Cash'), (3, 'Visa');
INSERT INTO services VALUES ('01120', 'D0120', 'Periodic oral evaluation'), ('01110', 'D1110', 'Prophylaxis - adult'),
    ('02391', 'D2391', 'Resin-based composite - one surface, posterior'), ('00274', 'D0274', 'Bitewings - four radiographic images'),
    ('PAY', '', 'Payment');
INSERT INTO adjustment_type VALUES (1, 'Professional courtesy'), (2, 'Small balance write off');
INSERT INTO insurance_company VALUES (1, 'Delta Dental', 'A'), (2, 'MetLife', 'A'), (3, 'Old Carrier', 'I');
INSERT INTO employer VALUES (10, 1, 'ACME Corp', 'ACME-100', 1), (11, 2, 'Globex', 'GLX-7', 2), (12, 3, 'Gone Inc', 'G-1', 1);
INSERT INTO standard_fee VALUES (1, 'Office Fees', 'A'), (2, 'Delta PPO', 'A'), (3, 'Retired 2015', 'I');
INSERT INTO standard_fee_fees VALUES (1, '01120', 55), (1, '01110', 95), (1, '02391', 180), (1, '00274', 70), (2, '01120', 45),
    (2, '01110', 80), (3, '01120', 40);
INSERT INTO positions VALUES (1, 'Dentist'), (2, 'Hygienist'), (3, 'Assistant');
INSERT INTO provider VALUES ('AA1', 'Alice', 'Ames', 1), ('BB2', 'Bella', 'Bell', 2), ('CC3', 'Carl', 'Cole', 1);
INSERT INTO appt_types VALUES (1, 'Recall'), (2, 'Restorative'), (3, 'Emergency');
INSERT INTO patient VALUES
    (1, 'Amy', 'Adams', 'F', '1980-04-12', 'A', 1, 'AA1', 'BB2', date '2025-10-10', current_date - 10, date '2025-10-10', 10, 11,
        date '2025-10-10', 120, 40, 0, 0, 0, 60),
    (2, 'Ben', 'Baker', 'M', '1975-09-30', 'A', 2, 'AA1', 'BB2', current_date - 9, current_date - 5, current_date - 9, NULL, 11,
        current_date - 9, 80, 0, 25, 10, 20, 0),
    (3, 'Cleo', 'Baker', 'U', '1800-01-01', 'I', 2, 'CC3', 'BB2', current_date - 6, current_date - 6, current_date - 6, NULL, NULL,
        current_date - 6, -35, 0, 0, 0, 0, 0),
    (4, 'Dan', 'Diaz', 'M', '1960-02-02', 'N', 4, 'CC3', 'BB2', current_date - 4, current_date - 4, current_date - 4, 12, NULL,
        current_date - 4, 0, 0, 0, 0, 0, 0);
INSERT INTO appointment VALUES
    (7001, 1, current_date - 10 + time '09:00', current_date - 10 + time '10:00', 1, 1, 1, 'Confirmed', 150, current_date - 30),
    (7002, 2, current_date - 5 + time '14:30', current_date - 5 + time '16:00', 1, 2, 2, 'Unconfirmed', 180, current_date - 20),
    (7003, 3, current_date + 7 + time '11:15', current_date + 7 + time '11:45', 1, 1, 1, 'Unconfirmed', 70, current_date - 2),
    (7004, 4, current_date - 12 + time '08:00', current_date - 12 + time '08:30', 16, 1, 3, 'Unconfirmed', 55, '1850-01-01'),
    (7005, 4, date '2025-10-10' + time '08:00', date '2025-10-10' + time '08:30', 1, 1, 3, 'Confirmed', 55, date '2025-09-20');
INSERT INTO appointment_provider VALUES
    (7001, 'BB2', current_date - 10 + time '09:00', current_date - 10 + time '10:00'),
    (7001, 'AA1', current_date - 10 + time '09:45', current_date - 10 + time '10:00'),
    (7002, 'AA1', current_date - 5 + time '14:30', current_date - 5 + time '16:00'),
    (7003, 'CC3', current_date + 7 + time '11:15', current_date + 7 + time '11:45'),
    (7004, 'CC3', current_date - 12 + time '08:00', current_date - 12 + time '08:30'),
    (7005, 'CC3', date '2025-10-10' + time '08:00', date '2025-10-10' + time '08:30');
-- Planned service statuses: P planned, R referred, A accepted, C completed, W waiting, F follow-up.
INSERT INTO planned_services VALUES
    (2, 7001, 1, 'BB2', '01110', 95, 'A', current_date - 30), (1, 7001, 1, 'BB2', '01120', 55, 'C', current_date - 30),
    (3, 7003, 3, 'CC3', '00274', 70, 'P', current_date - 2), (4, NULL, 2, 'AA1', '02391', 180, 'R', current_date - 20);
INSERT INTO treatment_plans VALUES (1, 'Restorative');
INSERT INTO treatment_plan_items VALUES (1, 4, 2);
INSERT INTO transactions_header VALUES
    (9001, 501, 1, '01120', 0, 0, current_date - 10, current_date - 10, 'S', 'P', 'A', 40, 0, 45, 0, NULL, 1, NULL, NULL, 'Periodic oral evaluation', 0),
    (9002, 501, 1, '01110', 5, 2, current_date - 10, current_date - 10, 'S', 'P', 'A', 60, 10, 80, 10, NULL, 1, NULL, NULL, 'Prophylaxis', -10),
    (9003, 502, 2, '02391', 0, 0, current_date - 45, current_date - 45, 'S', 'P', 'A', 30, 0, 100, 0, NULL, 2, NULL, NULL, 'Composite', 0),
    (9004, 503, 3, '01120', 0, 0, current_date - 70, current_date - 70, 'S', 'P', 'A', 0, 0, 40, 0, NULL, 3, NULL, NULL, 'Periodic oral evaluation', 0),
    (9101, 501, 1, NULL, 0, 0, current_date - 9, current_date - 9, 'A', 'C', 'A', 0, 0, 0, 0, NULL, NULL, 1, NULL, 'Check payment', 0),
    (9102, 502, 2, NULL, 0, 0, current_date - 4, current_date - 4, 'Y', 'C', 'A', 0, 0, 0, 0, NULL, NULL, 2, NULL, 'Cash payment', 0),
    (9103, 504, 3, NULL, 0, 0, current_date - 3, current_date - 3, 'A', 'C', 'A', 0, 0, 0, 0, NULL, NULL, 9, NULL, 'Payment', 0),
    (9104, 505, 1, NULL, 0, 0, date '2025-10-10', date '2025-10-10', 'A', 'C', 'A', 0, 0, 0, 0, NULL, NULL, 1, NULL, 'Check payment', 0),
    (9201, 501, 1, NULL, 0, 0, current_date - 3, current_date - 3, 'I', 'C', 'A', 100, 10, 0, 0, NULL, 1, NULL, NULL, 'Insurance payment', 0),
    (9301, 502, 2, '02391', 0, 0, current_date - 4, current_date - 4, 'D', 'A', 'A', 0, 0, 0, 0, NULL, NULL, NULL, 1, 'Courtesy', 0),
    (9302, 502, 2, NULL, 0, 0, current_date - 2, current_date - 2, 'W', 'D', 'A', 0, 0, 0, 0, NULL, NULL, NULL, NULL, 'Balance', 0),
    (9303, 501, 1, '01120', 0, 0, current_date - 1, current_date - 1, 'C', 'P', 'V', 0, 0, 0, 0, NULL, NULL, NULL, NULL, 'Voided charge', -5);
INSERT INTO transactions_detail VALUES (9001, 1, 55, 'AA1', 'AA1', 1), (9002, 1, 95, 'BB2', 'AA1', 1), (9003, 2, 100, 'AA1', 'AA1', 1),
    (9004, 3, 40, 'CC3', 'CC3', 1), (9101, 1, -50, 'AA1', 'CC3', 1), (9102, 2, -30, 'AA1', 'AA1', 1), (9103, 3, -20, 'CC3', 'CC3', 1),
    (9104, 1, -75, 'AA1', 'AA1', 1), (9201, 1, -110, 'AA1', 'AA1', 1), (9301, 2, -25, 'AA1', 'AA1', 1), (9302, 2, -5, 'AA1', 'AA1', 1),
    (9303, 1, -55, 'AA1', 'AA1', 1);
-- Claim statuses: P pending, E and O open, U unsent, C closed.
INSERT INTO insurance_claim VALUES (1, 'P', 'N'), (2, 'C', 'U'), (3, 'C', 'C');
INSERT INTO other_referral VALUES (1, ' Sunrise Clinic ', 'Walk-in clinic, nonperson referrer');
INSERT INTO referred_by VALUES (2, 1, NULL, NULL), (3, NULL, 'AA1', NULL), (4, NULL, NULL, 1);
INSERT INTO recalls VALUES (1, 'Y', 1, 'Annual exam'), (2, 'M', 6, 'Prophy'), (3, 'W', 2, 'Perio check'), (4, NULL, 10, 'Post-op');
INSERT INTO patient_recalls VALUES (1, 2, current_date + 20, current_date - 160, current_date - 160),
    (2, 1, current_date + 40, '1800-01-01', current_date - 300), (3, 2, NULL, current_date - 100, current_date - 100),
    (4, 1, current_date + 10, NULL, current_date - 50);
