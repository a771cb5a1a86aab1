-- Price lists (tariff scales) and what they hold: discounts, base costs per spot type and time of
-- day, duration steps, the schedules they are mapped to; payment and spot types; the discounts
-- that plans use. Sample data: a price list of Radio Alpha in force (the network's default, used
-- by a plan) and one that has ended.

CREATE TABLE IF NOT EXISTS mp_payment_types (
    id serial PRIMARY KEY,
    name text NOT NULL);

CREATE TABLE IF NOT EXISTS mp_spot_show_types (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE);

-- max_bonus_spots: a count ("15") or a share of the plan's spots ("15%").
CREATE TABLE IF NOT EXISTS mp_tariff_scales (
    id serial PRIMARY KEY,
    name text NOT NULL,
    network_id int NOT NULL REFERENCES mp_networks,
    begin_date timestamp NOT NULL,
    end_date timestamp,
    exchange_rate numeric(18,4) NOT NULL DEFAULT 1,
    max_discount_percent numeric(9,2) NOT NULL DEFAULT 0,
    max_bonus_spots text NOT NULL DEFAULT '',
    default_payment_type_id int NOT NULL DEFAULT 1,
    default_scale boolean NOT NULL DEFAULT false,
    hidden boolean NOT NULL DEFAULT false);

CREATE TABLE IF NOT EXISTS mp_schedule_tariff_scales (
    id serial PRIMARY KEY,
    schedule_id int NOT NULL REFERENCES mp_schedules ON DELETE CASCADE,
    tariff_scale_id int NOT NULL REFERENCES mp_tariff_scales ON DELETE CASCADE);

-- Ids of new kinds come from mp_discount_types_id_seq. base_discount_id: 9 bonus, 10 advertising
-- funds; apply_method: 1 auto, 2 manual; apply_type: DiscountApplyType; base_type: DiscountBaseType.
CREATE TABLE IF NOT EXISTS mp_discount_types (
    id int PRIMARY KEY,
    name text NOT NULL,
    apply_method int NOT NULL DEFAULT 2,
    base_discount_id int,
    apply_type int NOT NULL DEFAULT 0,
    base_type int NOT NULL DEFAULT 0,
    show_in_report boolean NOT NULL DEFAULT true);

CREATE SEQUENCE IF NOT EXISTS mp_discount_types_id_seq START 100;

-- combination_type: DiscountCombinationType.
CREATE TABLE IF NOT EXISTS mp_discount_values (
    id serial PRIMARY KEY,
    tariff_scale_id int NOT NULL REFERENCES mp_tariff_scales ON DELETE CASCADE,
    discount_type_id int NOT NULL REFERENCES mp_discount_types,
    name text NOT NULL,
    apply_method int NOT NULL DEFAULT 2,
    min_value float8 NOT NULL DEFAULT 0,
    default_value float8 NOT NULL DEFAULT 0,
    max_value float8 NOT NULL DEFAULT 0,
    use_in_max_discount boolean NOT NULL DEFAULT true,
    combination_type int NOT NULL DEFAULT 0);

-- A price list whose discounts a plan uses is in use: it is no longer changed, but copied.
CREATE TABLE IF NOT EXISTS mp_used_discounts (
    id serial PRIMARY KEY,
    mediaplan_id int NOT NULL REFERENCES mp_mediaplans ON DELETE CASCADE,
    discount_value_id int NOT NULL REFERENCES mp_discount_values,
    value float8 NOT NULL);

-- A spot type's price in a time of day [begin_time, end_time); tarification_type: TarificationType
-- (0 per second, 1 per show, 2 per step), the same on all rows of a price list's spot type.
CREATE TABLE IF NOT EXISTS mp_base_costs (
    id serial PRIMARY KEY,
    tariff_scale_id int NOT NULL REFERENCES mp_tariff_scales ON DELETE CASCADE,
    show_type_id int NOT NULL REFERENCES mp_spot_show_types,
    tarification_type int NOT NULL DEFAULT 0,
    begin_time interval NOT NULL,
    end_time interval NOT NULL,
    cost numeric(18,2) NOT NULL);

-- A spot type's duration steps (seconds, [min_duration, max_duration)) and their price ratios.
CREATE TABLE IF NOT EXISTS mp_step_tariffing (
    id serial PRIMARY KEY,
    tariff_scale_id int NOT NULL REFERENCES mp_tariff_scales ON DELETE CASCADE,
    show_type_id int NOT NULL REFERENCES mp_spot_show_types,
    min_duration numeric(9,2) NOT NULL,
    max_duration numeric(9,2) NOT NULL,
    ratio numeric(9,3) NOT NULL);

-- The reports' templates (the reports' own file fills them): the price lists' settings name them.
CREATE TABLE IF NOT EXISTS mp_report_templates (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE,
    file_name text NOT NULL,
    application text NOT NULL);

INSERT INTO mp_payment_types (id, name) VALUES (1, 'Bank transfer'), (2, 'Cash'), (3, 'Barter') ON CONFLICT DO NOTHING;

INSERT INTO mp_spot_show_types (id, name) VALUES (1, 'Spot'), (2, 'Sponsorship'), (3, 'Announcement') ON CONFLICT DO NOTHING;

INSERT INTO mp_discount_types (id, name, apply_method, base_discount_id, apply_type, base_type, show_in_report) VALUES
    (1, 'Volume discount', 1, NULL, 0, 1, true), (2, 'Seasonal discount', 2, NULL, 0, 0, true),
    (3, 'Position margin', 2, NULL, 1, 0, true), (9, 'Bonus', 1, 9, 0, 0, false), (10, 'Advertising funds', 2, 10, 0, 0, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_tariff_scales (id, name, network_id, begin_date, end_date, exchange_rate, max_discount_percent, max_bonus_spots, default_payment_type_id, default_scale) VALUES
    (1, 'Radio Alpha from December 2026', 1, '2026-12-01', NULL, 1, 30, '10%', 1, true),
    (2, 'Radio Alpha 2025', 1, '2025-01-01', '2025-12-31', 1, 25, '5', 2, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_schedule_tariff_scales (id, schedule_id, tariff_scale_id) VALUES (1, 2, 1) ON CONFLICT DO NOTHING;

INSERT INTO mp_discount_values (id, tariff_scale_id, discount_type_id, name, apply_method, min_value, default_value, max_value, use_in_max_discount, combination_type) VALUES
    (1, 1, 1, 'Volume discount', 1, 0, 10, 20, true, 0), (2, 1, 9, 'Bonus', 1, 100, 100, 100, false, 0),
    (3, 1, 10, 'Advertising funds', 2, 0, 0, 100, true, 0), (4, 2, 1, 'Volume discount', 1, 0, 5, 15, true, 0),
    (5, 2, 9, 'Bonus', 1, 100, 100, 100, false, 0)
ON CONFLICT DO NOTHING;

INSERT INTO mp_used_discounts (id, mediaplan_id, discount_value_id, value) VALUES (1, 1, 1, 10) ON CONFLICT DO NOTHING;

INSERT INTO mp_base_costs (id, tariff_scale_id, show_type_id, tarification_type, begin_time, end_time, cost) VALUES
    (1, 1, 1, 0, '00:00', '10:00', 50), (2, 1, 1, 0, '10:00', '18:00', 30), (3, 1, 1, 0, '18:00', '24:00', 40),
    (4, 1, 2, 2, '00:00', '24:00', 2000), (5, 2, 1, 1, '00:00', '24:00', 900)
ON CONFLICT DO NOTHING;

INSERT INTO mp_step_tariffing (id, tariff_scale_id, show_type_id, min_duration, max_duration, ratio) VALUES
    (1, 1, 2, 0, 10, 0.6), (2, 1, 2, 10, 30, 1), (3, 1, 2, 30, 32767, 1.5)
ON CONFLICT DO NOTHING;

DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['mp_payment_types', 'mp_spot_show_types', 'mp_tariff_scales', 'mp_schedule_tariff_scales',
        'mp_discount_values', 'mp_used_discounts', 'mp_base_costs', 'mp_step_tariffing'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), COALESCE((SELECT MAX(id) FROM %I), 0) + 1, false)', t, t);
    END LOOP;
END $$;
