-- The reports' templates (mp_report_templates): a report finds its template by name (that of the
-- report); the XSLT file ships in src/ReportTemplates; application: the ReportApplication that its
-- output is made for.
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

-- How a plan is paid for (the price lists name the ways, mp_payment_types).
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

-- The reports' own sample (ids from 1201), which the other parts leave alone: a network with one
-- schedule and its price list (10 a second before 10:00, then 5), a contractor of Anna Admin's
-- with two approved plans from 1 March 2027, their spots and recordings, and a bill of plan A.
INSERT INTO mp_networks (id, name) VALUES (1201, 'Radio Report') ON CONFLICT DO NOTHING;
INSERT INTO mp_schedules (id, network_id, name, user_name) VALUES (1201, 1201, 'Report FM 100.0', 'report') ON CONFLICT DO NOTHING;
INSERT INTO mp_tariff_scales (id, name, network_id, begin_date, default_scale) VALUES (1201, 'Radio Report 2027', 1201, '2027-01-01', true) ON CONFLICT DO NOTHING;
INSERT INTO mp_base_costs (id, tariff_scale_id, show_type_id, tarification_type, begin_time, end_time, cost) VALUES
    (1201, 1201, 1, 0, '00:00', '10:00', 10), (1202, 1201, 1, 0, '10:00', '24:00', 5)
ON CONFLICT DO NOTHING;
INSERT INTO mp_discount_values (id, tariff_scale_id, discount_type_id, name, apply_method, default_value, max_value) VALUES
    (1201, 1201, 1, 'Volume discount', 1, 10, 20)
ON CONFLICT DO NOTHING;
INSERT INTO mp_covenantees (id, name, responsible_manager_id) VALUES (1201, 'Fabrikam Reports', 1) ON CONFLICT DO NOTHING;
INSERT INTO mp_organizations (id, covenantee_id, name) VALUES (1201, 1201, 'Fabrikam Reports LLC') ON CONFLICT DO NOTHING;
INSERT INTO mp_organization_attributes (id, organization_id, name, value) VALUES (1201, 1201, 'INN', '7701000012') ON CONFLICT DO NOTHING;
INSERT INTO mp_mediaplans (id, name, covenantee_id, organization_id, network_id, schedule_id, begin_date, end_date, status, cost, payment_type_id) VALUES
    (1201, 'Fabrikam A', 1201, 1201, 1201, 1201, '2027-03-01', '2027-03-07', 3, 1200, 2),
    (1202, 'Fabrikam B', 1201, 1201, 1201, 1201, '2027-03-01', '2027-03-07', 3, 300, 1)
ON CONFLICT DO NOTHING;
INSERT INTO mp_used_discounts (id, mediaplan_id, discount_value_id, value) VALUES (1201, 1201, 1201, 10) ON CONFLICT DO NOTHING;
INSERT INTO mp_external_phonograms (id, name, id_number, duration, file_name) VALUES
    (1201, 'Fabrikam 20s', 'FB-020', 20, 'fabrikam-20.wav'), (1202, 'Fabrikam 10s', 'FB-010', 10, 'fabrikam-10.wav')
ON CONFLICT DO NOTHING;
INSERT INTO mp_phonograms (id, mediaplan_id, text, duration, plan_number, ddb_id, type_id) VALUES
    (1201, 1201, 'Fabrikam: twenty', 20, 1, 1201, 1), (1202, 1202, 'Fabrikam: ten', 10, 1, 1202, 1)
ON CONFLICT DO NOTHING;
INSERT INTO mp_phonogram_items (id, phonogram_id, number, external_id, duration) VALUES (1201, 1201, 1, 1201, 20), (1202, 1202, 1, 1202, 10) ON CONFLICT DO NOTHING;
INSERT INTO mp_phonogram_attribute_links (phonogram_id, value_id) VALUES (1201, 1) ON CONFLICT DO NOTHING;
-- Blocks: 1 March at 08:00 (120 s) and 12:00 (20 s, overbooked), 2 March at 08:00 and a news block
-- at 19:00 (60 s). Positions in version 1, spot A's on 2 March a bonus.
INSERT INTO mp_grid_blocks (id, schedule_id, date, day_offset, duration, type, name) VALUES
    (1201, 1201, '2027-03-01', '08:00', 120000, 0, 'Morning'), (1202, 1201, '2027-03-01', '12:00', 20000, 0, 'Noon'),
    (1203, 1201, '2027-03-02', '08:00', 120000, 0, 'Morning'), (1204, 1201, '2027-03-02', '19:00', 60000, 2, 'News')
ON CONFLICT DO NOTHING;
INSERT INTO mp_positions (id, phonogram_id, block_id, version, bonus) VALUES
    (1201, 1201, 1201, 1, false), (1202, 1202, 1201, 1, false), (1203, 1201, 1202, 1, false), (1204, 1202, 1202, 1, false),
    (1205, 1201, 1203, 1, true)
ON CONFLICT DO NOTHING;
-- 1 March: the morning spot A went on air, the noon one did not; the schedule's own mark says the
-- morning spot B did not either.
UPDATE mp_positions SET released = true, release_date = '2027-03-01 08:00:10' WHERE id = 1201 AND released IS NULL;
UPDATE mp_positions SET released = false WHERE id = 1203 AND released IS NULL;
INSERT INTO mp_position_replacement (id, position_id, schedule_id, released) VALUES (1201, 1202, 1201, false) ON CONFLICT DO NOTHING;
INSERT INTO mp_accounts (id, number, date, covenantee_id, organization_id, price, spots_count, barter, edit_type) VALUES
    (1201, 'R-1201', '2027-02-20', 1201, 1201, 300, 3, false, 0)
ON CONFLICT DO NOTHING;
INSERT INTO mp_account_mediaplans (id, account_id, mediaplan_id) VALUES (1201, 1201, 1201) ON CONFLICT DO NOTHING;
INSERT INTO mp_account_services (id, account_id, service_name, service_cost) VALUES (1201, 1201, 'Voice-over', 1000) ON CONFLICT DO NOTHING;
INSERT INTO mp_payments (id, account_id, order_number, payment_date, price) VALUES
    (1201, 1201, 'PO-1201', '2027-02-25', 100), (1202, 1201, 'PO-1202', '2027-03-05', 50)
ON CONFLICT DO NOTHING;

-- The serials go on after the rows given here.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['mp_report_templates', 'mp_phonogram_attributes', 'mp_phonogram_attribute_values', 'mp_networks', 'mp_schedules',
        'mp_tariff_scales', 'mp_base_costs', 'mp_discount_values', 'mp_covenantees', 'mp_organizations', 'mp_organization_attributes',
        'mp_mediaplans', 'mp_used_discounts', 'mp_external_phonograms', 'mp_phonograms', 'mp_phonogram_items', 'mp_grid_blocks',
        'mp_positions', 'mp_position_replacement', 'mp_accounts', 'mp_account_mediaplans', 'mp_account_services', 'mp_payments'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), COALESCE((SELECT MAX(id) FROM %I), 0) + 1, false)', t, t);
    END LOOP;
END $$;
