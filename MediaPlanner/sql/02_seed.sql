-- Sample data: users and their rights, a network with two schedules and their blocks,
-- contractors with organizations, media plans with spots, a bill with a payment.
-- Rows that exist already are left as they are.

INSERT INTO mp_settings (name, value) VALUES
    ('VatEnabled', 'true'), ('VatCoeff', '0.2'), ('CurrencyName', 'RUB'),
    ('BillNameAutoGenerate', 'false'), ('HideIgnoredMediaPlans', 'false')
ON CONFLICT DO NOTHING;

INSERT INTO mp_users (id, login, full_name, description, is_sales_manager, is_traffic_manager, is_chief_manager) VALUES
    (1, 'admin', 'Anna Admin', 'Head of sales', true, false, true),
    (2, 'ivanov', 'Ivan Ivanov', 'Sales manager', true, false, false),
    (3, 'petrov', 'Peter Petrov', 'Traffic manager', false, true, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_user_rights (user_id, name) VALUES
    (1, 'CHANGE_TARIFF_SCALE'), (1, 'EDIT_CONTRACTOR'), (1, 'EDIT_CONTRACTOR_RESPONSIBLE_MANAGER'),
    (1, 'rdMediaScheduler_MediaPlanEdit_Covenantee'), (1, 'rdMediaScheduler_MediaPlanEdit_ScheduleEdit'),
    (1, 'rdMediaScheduler_ObjectsToAllEdit'), (1, 'rdMediaScheduler_AccessOnlyOwnMediaplans'),
    (1, 'rdMediaScheduler_AccountPaymentEdit'), (1, 'rdMediaScheduler_RequestOnAccountEdit'),
    (2, 'rdMediaScheduler_AccountPaymentEdit'), (2, 'rdMediaScheduler_RequestOnAccountEdit')
ON CONFLICT DO NOTHING;

INSERT INTO mp_networks (id, name) VALUES (1, 'Radio Alpha') ON CONFLICT DO NOTHING;

INSERT INTO mp_schedules (id, network_id, name, user_name) VALUES
    (1, 1, 'Moscow 101.1', 'admin'), (2, 1, 'St. Petersburg 98.6', 'admin')
ON CONFLICT DO NOTHING;

INSERT INTO mp_covenantees (id, name, responsible_manager_id, agency, contacts, discount_type, discount_value, use_discount) VALUES
    (1, 'Northwind Trading', 1, 'Direct', '+7 495 123-45-67', 0, 5, true),
    (2, 'Contoso Foods', 2, 'Media Group', '+7 812 765-43-21', 0, 0, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_organizations (id, covenantee_id, name) VALUES
    (1, 1, 'Northwind Trading LLC'), (2, 1, 'Northwind Retail JSC'), (3, 2, 'Contoso Foods LLC')
ON CONFLICT DO NOTHING;

INSERT INTO mp_organization_attributes (id, organization_id, name, value) VALUES
    (1, 1, 'INN', '7701234567'), (2, 1, 'Bank', 'First Bank, BIC 044525000'), (3, 3, 'INN', '7809876543')
ON CONFLICT DO NOTHING;

INSERT INTO mp_mediaplans (id, name, covenantee_id, organization_id, network_id, schedule_id, begin_date, end_date, status, plan_type, cost, released_cost) VALUES
    (1, 'Northwind spring prices', 1, 1, 1, 1, '2027-01-11', '2027-01-17', 3, 0, 120000, NULL),
    (2, 'Northwind winter sale', 1, 2, 1, 1, '2026-12-15', '2026-12-31', 1, 0, 45000, NULL),
    (3, 'Contoso breakfast', 2, 3, 1, 2, '2027-01-11', '2027-01-17', 2, 0, 60000, NULL)
ON CONFLICT DO NOTHING;

INSERT INTO mp_mediaplan_owners (mediaplan_id, user_id) VALUES (1, 1), (2, 1), (3, 2) ON CONFLICT DO NOTHING;

INSERT INTO mp_locks (mediaplan_id, owner) VALUES (3, 'petrov@studio-2') ON CONFLICT DO NOTHING;

INSERT INTO mp_phonograms (id, mediaplan_id, text, duration, plan_number) VALUES
    (1, 1, 'Northwind: spring prices', 30, 1),
    (2, 2, 'Northwind: winter sale', 20, 1),
    (3, 3, 'Contoso: breakfast', 15, 1)
ON CONFLICT DO NOTHING;

INSERT INTO mp_grid_blocks (id, schedule_id, date, day_offset, duration, type, name) VALUES
    (1, 1, '2027-01-11', '08:00', 180000, 0, 'Morning'), (2, 1, '2027-01-11', '12:00', 180000, 0, 'Noon'), (3, 1, '2027-01-11', '18:00', 180000, 0, 'Evening'),
    (4, 1, '2027-01-12', '08:00', 180000, 0, 'Morning'), (5, 1, '2027-01-12', '12:00', 180000, 0, 'Noon'), (6, 1, '2027-01-12', '18:00', 180000, 0, 'Evening'),
    (7, 1, '2027-01-13', '08:00', 180000, 0, 'Morning'), (8, 1, '2027-01-13', '12:00', 180000, 0, 'Noon'), (9, 1, '2027-01-13', '18:00', 180000, 0, 'Evening'),
    (10, 1, '2026-12-15', '08:00', 180000, 0, 'Morning'), (11, 1, '2026-12-15', '18:00', 180000, 0, 'Evening'),
    (12, 2, '2027-01-11', '09:00', 120000, 0, 'Morning'), (13, 2, '2027-01-11', '19:00', 120000, 0, 'Evening')
ON CONFLICT DO NOTHING;

-- Plan 1 is approved: six positions in version 1 (one a bonus), four in its working version 0.
INSERT INTO mp_positions (id, phonogram_id, block_id, version, bonus) VALUES
    (1, 1, 1, 1, false), (2, 1, 2, 1, false), (3, 1, 3, 1, false), (4, 1, 4, 1, false), (5, 1, 5, 1, false), (6, 1, 6, 1, true),
    (7, 1, 1, 0, false), (8, 1, 2, 0, false), (9, 1, 4, 0, false), (10, 1, 5, 0, false),
    (11, 2, 10, 0, false), (12, 2, 11, 0, false),
    (13, 3, 12, 0, false), (14, 3, 13, 0, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_accounts (id, number, date, covenantee_id, organization_id, price, spots_count, barter, edit_type) VALUES
    (1, '1', '2027-01-10', 1, 1, 120000, 6, false, 0)
ON CONFLICT DO NOTHING;

INSERT INTO mp_account_mediaplans (id, account_id, mediaplan_id) VALUES (1, 1, 1) ON CONFLICT DO NOTHING;

INSERT INTO mp_account_services (id, account_id, service_name, service_cost) VALUES (1, 1, 'Spot production', 5000) ON CONFLICT DO NOTHING;

INSERT INTO mp_payments (id, account_id, order_number, payment_date, price) VALUES (1, 1, 'PO-17', '2027-01-12', 50000) ON CONFLICT DO NOTHING;

-- The serials go on after the rows given here.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['mp_users', 'mp_log', 'mp_networks', 'mp_schedules', 'mp_covenantees', 'mp_organizations',
        'mp_organization_attributes', 'mp_mediaplans', 'mp_phonograms', 'mp_grid_blocks', 'mp_positions', 'mp_accounts',
        'mp_account_mediaplans', 'mp_account_services', 'mp_payments'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), COALESCE((SELECT MAX(id) FROM %I), 0) + 1, false)', t, t);
    END LOOP;
END $$;
