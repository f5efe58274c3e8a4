-- Stand-in for an office's Open Dental database (MySQL), on this machine's MariaDB server: the
-- tables and columns the Open Dental adapter's queries read, and a small practice whose dates
-- lie in the weeks before today, after the office's last pull date, but for old rows on fixed
-- dates well before it (2026-11-01 in the seed). Clinic 0 is the office's
-- own; clinic 2's rows are there to be filtered out. Loaded again by stubs/with-standins.sh.
DROP DATABASE IF EXISTS demo;
CREATE DATABASE demo;
USE demo;

CREATE TABLE definition (DefNum BIGINT PRIMARY KEY, Category TINYINT, ItemName VARCHAR(255));
CREATE TABLE procedurecode (CodeNum BIGINT PRIMARY KEY, ProcCode VARCHAR(15), Descript VARCHAR(255));
CREATE TABLE clinic (ClinicNum BIGINT PRIMARY KEY, Description VARCHAR(255));
CREATE TABLE feesched (FeeSchedNum BIGINT PRIMARY KEY, Description VARCHAR(255), IsHidden TINYINT(1));
CREATE TABLE fee (FeeNum BIGINT PRIMARY KEY, FeeSched BIGINT, CodeNum BIGINT, Amount DOUBLE, ClinicNum BIGINT, SecDateEntry DATE);
CREATE TABLE provider (ProvNum BIGINT PRIMARY KEY, FName VARCHAR(100), LName VARCHAR(100), IsSecondary TINYINT(1));
CREATE TABLE carrier (CarrierNum BIGINT PRIMARY KEY, CarrierName VARCHAR(255));
CREATE TABLE insplan (PlanNum BIGINT PRIMARY KEY, CarrierNum BIGINT, GroupName VARCHAR(255), FeeSched BIGINT);
CREATE TABLE inssub (InsSubNum BIGINT PRIMARY KEY, PlanNum BIGINT);
CREATE TABLE patplan (PatPlanNum BIGINT PRIMARY KEY, PatNum BIGINT, Ordinal TINYINT, InsSubNum BIGINT);
CREATE TABLE patient (PatNum BIGINT PRIMARY KEY, LName VARCHAR(100), FName VARCHAR(100), Gender TINYINT, PatStatus TINYINT,
    Guarantor BIGINT, PriProv BIGINT, SecProv BIGINT, Birthdate DATE, DateFirstVisit DATE,
    Bal_0_30 DOUBLE, Bal_31_60 DOUBLE, Bal_61_90 DOUBLE, BalOver90 DOUBLE, BalTotal DOUBLE, InsEst DOUBLE);
CREATE TABLE appointment (AptNum BIGINT PRIMARY KEY, PatNum BIGINT, AptStatus TINYINT, ProvNum BIGINT, Op BIGINT, AptDateTime DATETIME,
    Note TEXT, Pattern VARCHAR(255), IsHygiene TINYINT(1), ProvHyg BIGINT, ClinicNum BIGINT);
CREATE TABLE securitylog (SecurityLogNum BIGINT PRIMARY KEY, PermType INT, FKey BIGINT, LogDateTime DATETIME);
CREATE TABLE procedurelog (ProcNum BIGINT PRIMARY KEY, PatNum BIGINT, AptNum BIGINT, ProcDate DATE, ProcFee DOUBLE, UnitQty INT, BaseUnits INT,
    ProcStatus TINYINT, ProvNum BIGINT, CodeNum BIGINT, DateEntryC DATE, ClinicNum BIGINT);
CREATE TABLE proctp (ProcTPNum BIGINT PRIMARY KEY, TreatPlanNum BIGINT, ProcNumOrig BIGINT, SecUserNumEntry BIGINT);
CREATE TABLE claim (ClaimNum BIGINT PRIMARY KEY, PatNum BIGINT, DateSent DATE, ClaimStatus CHAR(1), InsPayEst DOUBLE, WriteOff DOUBLE, ClinicNum BIGINT);
CREATE TABLE claimpayment (ClaimPaymentNum BIGINT PRIMARY KEY, CheckDate DATE, CheckAmt DOUBLE);
CREATE TABLE claimproc (ClaimProcNum BIGINT PRIMARY KEY, ProcNum BIGINT, ClaimNum BIGINT, PatNum BIGINT, ProvNum BIGINT, PlanNum BIGINT,
    Status TINYINT, InsPayAmt DOUBLE, WriteOff DOUBLE, ClaimPaymentNum BIGINT, DateEntry DATE, ProcDate DATE, ClinicNum BIGINT);
CREATE TABLE referral (ReferralNum BIGINT PRIMARY KEY, LName VARCHAR(100), FName VARCHAR(100), NotPerson TINYINT(1), IsDoctor TINYINT(1));
CREATE TABLE refattach (RefAttachNum BIGINT PRIMARY KEY, ReferralNum BIGINT, PatNum BIGINT, RefDate DATE);
CREATE TABLE payment (PayNum BIGINT PRIMARY KEY, PayType BIGINT, PayDate DATE, PayAmt DOUBLE);
CREATE TABLE paysplit (SplitNum BIGINT PRIMARY KEY, PayNum BIGINT, PatNum BIGINT, ProvNum BIGINT, SplitAmt DOUBLE, DatePay DATE, DateEntry DATE, ClinicNum BIGINT);
CREATE TABLE adjustment (AdjNum BIGINT PRIMARY KEY, PatNum BIGINT, ProvNum BIGINT, AdjDate DATE, AdjAmt DOUBLE, AdjType BIGINT, ProcNum BIGINT, DateEntry DATE, ClinicNum BIGINT);
-- DefaultInterval packs days, weeks, months and years into one byte each.
CREATE TABLE recalltype (RecallTypeNum BIGINT PRIMARY KEY, Description VARCHAR(255), DefaultInterval INT);
CREATE TABLE recall (RecallNum BIGINT PRIMARY KEY, PatNum BIGINT, RecallTypeNum BIGINT, DateDue DATE, DatePrevious DATE, DateTStamp DATETIME);

SET @d = CURDATE();

INSERT INTO definition VALUES (1, 10, 'Check'), (2, 10, 'Cash'), (3, 10, 'Credit Card'), (10, 1, 'Discount'), (11, 1, 'Courtesy Credit');
INSERT INTO procedurecode VALUES (1, 'D0120', 'Periodic oral evaluation'), (2, 'D1110', 'Prophylaxis - adult'),
    (3, 'D2391', 'Resin-based composite - one surface, posterior'), (4, 'D0274', 'Bitewings - four radiographic images');
INSERT INTO clinic VALUES (1, 'Main Street'), (2, 'Uptown');
INSERT INTO feesched VALUES (1, 'Standard', 0), (2, 'Delta PPO', 0), (3, 'Retired 2015', 1);
INSERT INTO fee VALUES (1, 1, 1, 55, 0, @d - INTERVAL 90 DAY), (2, 1, 2, 95, 0, @d - INTERVAL 90 DAY), (3, 1, 3, 180, 0, @d - INTERVAL 90 DAY),
    (4, 1, 4, 70, 0, @d - INTERVAL 90 DAY), (5, 2, 1, 45, 0, @d - INTERVAL 90 DAY), (6, 2, 2, 80, 0, @d - INTERVAL 90 DAY),
    (7, 3, 1, 40, 0, '2024-06-01'), (8, 1, 1, 60, 2, @d - INTERVAL 90 DAY);
INSERT INTO provider VALUES (1, 'Alice', 'Ames', 0), (2, 'Bella', 'Bell', 1), (3, 'Carl', 'Cole', 0);
INSERT INTO carrier VALUES (1, 'Delta Dental'), (2, 'MetLife');
INSERT INTO insplan VALUES (1, 1, 'ACME Corp', 2), (2, 2, 'Globex', 1);
INSERT INTO inssub VALUES (1, 1), (2, 2), (3, 1);
INSERT INTO patplan VALUES (1, 1, 1, 1), (2, 1, 2, 2), (3, 2, 1, 3);
INSERT INTO patient VALUES
    (1, 'Adams', 'Amy', 1, 0, 1, 1, 2, '1980-04-12', '2015-03-01', 120, 40, 0, 0, 160, 60),
    (2, 'Baker', 'Ben', 0, 0, 2, 1, NULL, '1975-09-30', '2018-06-15', 80, 0, 25, 10, 115, 0),
    (3, 'Baker', 'Cleo', 1, 0, 2, 3, NULL, '2010-01-05', '2019-02-20', 0, 0, 0, 0, -35, 0),
    (4, 'Diaz', 'Dan', 0, 2, 4, 3, NULL, '1899-12-31', '2012-11-11', 0, 0, 0, 0, 0, 0),
    (5, 'Evans', 'Eve', 1, 1, 5, 1, 2, '1992-07-07', '2020-08-08', 0, 0, 0, 0, -20, 0);
INSERT INTO appointment VALUES
    (1, 1, 2, 1, 1, @d - INTERVAL 20 DAY + INTERVAL 9 HOUR, 'Periodic exam and bitewings', '//XXXX//', 0, 0, 0),
    (2, 2, 2, 2, 2, @d - INTERVAL 15 DAY + INTERVAL 10 HOUR, 'Cleaning', '//XXXXXX//', 1, 2, 0),
    (3, 3, 1, 3, 1, @d + INTERVAL 10 DAY + INTERVAL 14 HOUR, 'Filling lower left', '/XXXXXX/', 0, 0, 0),
    (4, 5, 5, 1, 1, @d - INTERVAL 5 DAY + INTERVAL 11 HOUR, 'Broken: patient did not come', '//XX//', 0, 0, 0),
    (5, 4, 2, 1, 3, @d - INTERVAL 12 DAY + INTERVAL 8 HOUR, 'Uptown exam', '//XX//', 0, 0, 2);
INSERT INTO securitylog VALUES (1, 25, 1, @d - INTERVAL 40 DAY), (2, 25, 2, @d - INTERVAL 30 DAY), (3, 25, 3, @d - INTERVAL 3 DAY), (4, 25, 4, @d - INTERVAL 25 DAY);
INSERT INTO procedurelog VALUES
    (1, 1, 1, @d - INTERVAL 20 DAY, 55, 1, 0, 2, 1, 1, @d - INTERVAL 20 DAY, 0),
    (2, 1, 1, @d - INTERVAL 20 DAY, 70, 1, 0, 2, 1, 4, @d - INTERVAL 20 DAY, 0),
    (3, 2, 2, @d - INTERVAL 15 DAY, 95, 1, 0, 2, 2, 2, @d - INTERVAL 15 DAY, 0),
    (4, 3, 3, @d + INTERVAL 10 DAY, 180, 1, 0, 1, 3, 3, @d - INTERVAL 3 DAY, 0),
    (5, 3, 0, @d - INTERVAL 8 DAY, 180, 1, 0, 6, 3, 3, @d - INTERVAL 8 DAY, 0),
    (6, 4, 5, @d - INTERVAL 12 DAY, 55, 1, 0, 2, 1, 1, @d - INTERVAL 12 DAY, 2);
INSERT INTO proctp VALUES (1, 7, 4, 1);
INSERT INTO claim VALUES (1, 1, @d - INTERVAL 18 DAY, 'S', 80, 20, 0), (2, 2, @d - INTERVAL 45 DAY, 'S', 60, 0, 0),
    (3, 2, @d - INTERVAL 14 DAY, 'R', 76, 0, 0), (4, 4, @d - INTERVAL 10 DAY, 'S', 40, 0, 2);
INSERT INTO claimpayment VALUES (1, @d - INTERVAL 7 DAY, 136);
INSERT INTO claimproc VALUES
    (1, 1, 1, 1, 1, 1, 1, 40, 10, 1, @d - INTERVAL 7 DAY, @d - INTERVAL 20 DAY, 0),
    (2, 2, 1, 1, 1, 1, 1, 40, 10, 1, @d - INTERVAL 7 DAY, @d - INTERVAL 20 DAY, 0),
    (3, 3, 3, 2, 2, 1, 1, 56, 0, 1, @d - INTERVAL 7 DAY, @d - INTERVAL 15 DAY, 0),
    (4, 3, 0, 2, 2, 1, 7, 0, 15, 0, @d - INTERVAL 15 DAY, @d - INTERVAL 15 DAY, 0),
    (5, 6, 4, 4, 1, 2, 1, 30, 5, 1, @d - INTERVAL 7 DAY, @d - INTERVAL 12 DAY, 2);
INSERT INTO referral VALUES (1, 'Smith', 'Dr. John', 0, 1), (2, 'Google search', '', 1, 0), (3, 'Adams', 'Amy', 0, 0);
INSERT INTO refattach VALUES (1, 1, 3, @d - INTERVAL 16 DAY), (2, 2, 5, @d - INTERVAL 9 DAY), (3, 3, 2, '2024-06-01');
INSERT INTO payment VALUES (1, 1, @d - INTERVAL 20 DAY, 65), (2, 2, @d - INTERVAL 15 DAY, 39), (3, 3, @d - INTERVAL 12 DAY, 25);
INSERT INTO paysplit VALUES (1, 1, 1, 1, 45, @d - INTERVAL 20 DAY, @d - INTERVAL 20 DAY, 0), (2, 1, 1, 1, 20, @d - INTERVAL 20 DAY, @d - INTERVAL 20 DAY, 0),
    (3, 2, 2, 2, 39, @d - INTERVAL 15 DAY, @d - INTERVAL 15 DAY, 0), (4, 3, 4, 1, 25, @d - INTERVAL 12 DAY, @d - INTERVAL 12 DAY, 2);
INSERT INTO adjustment VALUES (1, 1, 1, @d - INTERVAL 20 DAY, -12.5, 10, 1, @d - INTERVAL 20 DAY, 0),
    (2, 3, 3, @d - INTERVAL 6 DAY, -35, 11, 0, @d - INTERVAL 6 DAY, 0), (3, 4, 1, @d - INTERVAL 12 DAY, -5, 10, 6, @d - INTERVAL 12 DAY, 2);
INSERT INTO recalltype VALUES (1, 'Prophy', 6 << 16), (2, 'Perio', 3 << 16), (3, 'Full mouth X-ray', 1 << 24), (4, 'Child prophy', 26 << 8);
INSERT INTO recall VALUES (1, 1, 1, @d + INTERVAL 160 DAY, @d - INTERVAL 20 DAY, @d - INTERVAL 20 DAY), (2, 2, 1, @d + INTERVAL 165 DAY, @d - INTERVAL 15 DAY, @d - INTERVAL 15 DAY),
    (3, 2, 2, @d + INTERVAL 75 DAY, '0001-01-01', @d - INTERVAL 15 DAY), (4, 3, 4, @d + INTERVAL 30 DAY, @d - INTERVAL 150 DAY, @d - INTERVAL 150 DAY);

-- The connection string the settings screen offers logs in as root with no password.
ALTER USER 'root'@'localhost' IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('');
