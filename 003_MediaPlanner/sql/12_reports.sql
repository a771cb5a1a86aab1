-- The reports' templates: a report finds its template by name (that of the report); the XSLT file
-- ships in src/ReportTemplates; application: the ReportApplication that its output is made for.
CREATE TABLE IF NOT EXISTS mp_report_templates (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE,
    file_name text NOT NULL,
    application text NOT NULL);

INSERT INTO mp_report_templates (name, file_name, application) VALUES
    ('Str_Report_CovenanteeBalance', 'CovenanteeBalance.xslt', 'Excel'),
    ('Str_Report_RequestOnAccount', 'RequestOnAccount.xslt', 'Excel'),
    ('Str_Report_Technical', 'Technical.xslt', 'Excel'),
    ('Str_Report_Schedule', 'Schedule.xslt', 'Excel'),
    ('Str_Report_MediaPlan', 'MediaPlan.xslt', 'Excel'),
    ('Str_Report_PlaylistForPeriod', 'PlaylistForPeriod.xslt', 'Browser')
ON CONFLICT DO NOTHING;

-- Milliseconds of a block's own fixed content (jingles).
ALTER TABLE mp_grid_blocks ADD COLUMN IF NOT EXISTS run_time int NOT NULL DEFAULT 0;

-- Plan 3 on 2027-01-11 (schedule 2, version 0): the morning spot went on air; the evening one has
-- no mark of its own, and the schedule's mark says it did not.
UPDATE mp_positions SET released = true, release_date = '2027-01-11 09:00:20' WHERE id = 13 AND released IS NULL;
INSERT INTO mp_position_replacement (position_id, schedule_id, released) VALUES (14, 2, false) ON CONFLICT DO NOTHING;

-- How a plan is paid for (the price lists name the ways, mp_payment_types).
CREATE TABLE IF NOT EXISTS mp_payment_types (
    id serial PRIMARY KEY,
    name text NOT NULL);
INSERT INTO mp_payment_types (id, name) VALUES (1, 'Bank transfer'), (2, 'Cash'), (3, 'Barter') ON CONFLICT DO NOTHING;
ALTER TABLE mp_mediaplans ADD COLUMN IF NOT EXISTS payment_type_id int NOT NULL DEFAULT 1;

-- The properties that spots are described by, their values, and the spots' values.
CREATE TABLE IF NOT EXISTS mp_phonogram_attributes (
    id serial PRIMARY KEY,
    name text NOT NULL);
CREATE TABLE IF NOT EXISTS mp_phonogram_attribute_values (
    id serial PRIMARY KEY,
    attribute_id int NOT NULL REFERENCES mp_phonogram_attributes ON DELETE CASCADE,
    text text NOT NULL);
CREATE TABLE IF NOT EXISTS mp_phonogram_attribute_links (
    phonogram_id int NOT NULL REFERENCES mp_phonograms ON DELETE CASCADE,
    value_id int NOT NULL REFERENCES mp_phonogram_attribute_values ON DELETE CASCADE,
    PRIMARY KEY (phonogram_id, value_id));
INSERT INTO mp_phonogram_attributes (id, name) VALUES (1, 'Voice') ON CONFLICT DO NOTHING;
INSERT INTO mp_phonogram_attribute_values (id, attribute_id, text) VALUES (1, 1, 'Male'), (2, 1, 'Female') ON CONFLICT DO NOTHING;
INSERT INTO mp_phonogram_attribute_links (phonogram_id, value_id) VALUES (1, 1), (3, 2) ON CONFLICT DO NOTHING;

-- A bill of Contoso Foods for its plan, paid in part: 35000 of 60000.
INSERT INTO mp_accounts (id, number, date, covenantee_id, organization_id, price, spots_count, barter, edit_type) VALUES
    (101, 'R-101', '2027-01-12', 2, 3, 60000, 2, false, 0)
ON CONFLICT DO NOTHING;
INSERT INTO mp_account_mediaplans (id, account_id, mediaplan_id) VALUES (101, 101, 3) ON CONFLICT DO NOTHING;
INSERT INTO mp_payments (id, account_id, order_number, payment_date, price) VALUES
    (101, 101, 'PO-101', '2027-01-13', 20000), (102, 101, 'PO-102', '2027-01-20', 15000)
ON CONFLICT DO NOTHING;

-- The serials go on after the rows given here.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['mp_report_templates', 'mp_phonogram_attributes', 'mp_phonogram_attribute_values', 'mp_accounts', 'mp_account_mediaplans', 'mp_payments'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), COALESCE((SELECT MAX(id) FROM %I), 0) + 1, false)', t, t);
    END LOOP;
END $$;
