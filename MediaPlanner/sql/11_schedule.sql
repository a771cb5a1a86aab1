-- The schedule and its spots: kinds of spot, the audio database's recordings that spots are made
-- of, where a position stands, local spots that replace federal ones, closed days and the play
-- history that the release check reads. With sample rows; rows that exist are left as they are.

-- The kinds of spot (shared with the price lists); show_type: SpotShowType.SpotShow (0), Custom (1,
-- made of several items) or ShowAnnouncement (2).
CREATE TABLE IF NOT EXISTS mp_spot_show_types (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE);
ALTER TABLE mp_spot_show_types ADD COLUMN IF NOT EXISTS show_type int NOT NULL DEFAULT 0;
ALTER TABLE mp_spot_show_types ADD COLUMN IF NOT EXISTS template text;

-- The price lists (their own file has the rest); a plan moves only to a network that has one.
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

-- The audio database's catalogue; duration in seconds. A relative file name is taken from the
-- folder the program starts in.
CREATE TABLE IF NOT EXISTS mp_external_phonograms (
    id serial PRIMARY KEY,
    name text NOT NULL,
    id_number text,
    duration int NOT NULL DEFAULT 0,
    file_name text);

ALTER TABLE mp_phonograms ADD COLUMN IF NOT EXISTS type_id int REFERENCES mp_spot_show_types;
ALTER TABLE mp_phonograms ADD COLUMN IF NOT EXISTS is_federal boolean NOT NULL DEFAULT false;

-- What a spot is made of, in order: a recording, or a text read on air (duration in seconds).
CREATE TABLE IF NOT EXISTS mp_phonogram_items (
    id serial PRIMARY KEY,
    phonogram_id int NOT NULL REFERENCES mp_phonograms ON DELETE CASCADE,
    number int NOT NULL,
    external_id int REFERENCES mp_external_phonograms,
    text text,
    duration int NOT NULL DEFAULT 0);

-- placement: TrailerPlacementMethod.
ALTER TABLE mp_positions ADD COLUMN IF NOT EXISTS placement int NOT NULL DEFAULT 0;

-- The local spot that replaces a federal one in a schedule.
CREATE TABLE IF NOT EXISTS mp_spot_replacements (
    id serial PRIMARY KEY,
    spot_id int NOT NULL REFERENCES mp_phonograms ON DELETE CASCADE,
    schedule_id int NOT NULL REFERENCES mp_schedules ON DELETE CASCADE,
    new_spot_id int NOT NULL REFERENCES mp_phonograms ON DELETE CASCADE,
    local_spot_used boolean NOT NULL DEFAULT true,
    UNIQUE (spot_id, schedule_id));

-- The release of a federal spot's position in a schedule that replaces it.
CREATE TABLE IF NOT EXISTS mp_position_replacement (
    id serial PRIMARY KEY,
    position_id int NOT NULL REFERENCES mp_positions ON DELETE CASCADE,
    schedule_id int NOT NULL REFERENCES mp_schedules ON DELETE CASCADE,
    released boolean,
    release_date timestamp,
    UNIQUE (position_id, schedule_id));

-- The days of a schedule that the broadcast has closed: their positions no longer change.
CREATE TABLE IF NOT EXISTS mp_closed_days (
    schedule_id int NOT NULL REFERENCES mp_schedules ON DELETE CASCADE,
    date date NOT NULL,
    PRIMARY KEY (schedule_id, date));

-- What the player played: the recording (ph_id), the position it played for when the playlist
-- knew it, and when; playerId is set for plays outside the schedule (a studio's own player).
CREATE TABLE IF NOT EXISTS PH_PLAY_HISTORY (
    id serial PRIMARY KEY,
    ph_id int,
    mp_pos_id int,
    PlayTime timestamp NOT NULL,
    sch_id int,
    playerId int);

INSERT INTO mp_spot_show_types (id, name) VALUES (1, 'Spot'), (2, 'Sponsorship'), (3, 'Announcement') ON CONFLICT DO NOTHING;
UPDATE mp_spot_show_types SET show_type = 1, template = 'Sponsorship' WHERE id = 2 AND template IS NULL;
UPDATE mp_spot_show_types SET show_type = 2, template = 'Show' WHERE id = 3 AND template IS NULL;
UPDATE mp_spot_show_types SET template = 'Spot' WHERE id = 1 AND template IS NULL;

INSERT INTO mp_tariff_scales (id, name, network_id, begin_date, end_date) VALUES
    (1, 'Radio Alpha from December 2026', 1, '2026-12-01', NULL)
ON CONFLICT DO NOTHING;

INSERT INTO mp_external_phonograms (id, name, id_number, duration, file_name) VALUES
    (1101, 'Northwind spring 30s', 'NW-001', 30, 'MediaPlanner/sql/audio/northwind.wav'),
    (1102, 'Jingle 10s', 'JG-010', 10, 'MediaPlanner/sql/audio/jingle.wav'),
    (1103, 'Contoso breakfast 15s', 'CT-015', 15, 'MediaPlanner/sql/audio/jingle.wav'),
    (1104, 'Northwind Moscow 10s', 'NW-010', 10, 'MediaPlanner/sql/audio/jingle.wav'),
    (1105, 'Northwind spring sale 10s', 'NW-011', 10, 'MediaPlanner/sql/audio/jingle.wav')
ON CONFLICT DO NOTHING;

UPDATE mp_phonograms SET type_id = 1 WHERE type_id IS NULL AND id < 1100;
UPDATE mp_phonograms SET ddb_id = 1100 + id WHERE ddb_id IS NULL AND id IN (1, 2, 3);

-- A federal plan of the whole network, approved, with a composite spot of a jingle and a text.
INSERT INTO mp_mediaplans (id, name, covenantee_id, organization_id, network_id, schedule_id, begin_date, end_date, status, plan_type, cost) VALUES
    (1101, 'Northwind national', 1, 1, 1, 1, '2027-01-11', '2027-01-13', 3, 2, 30000)
ON CONFLICT DO NOTHING;
INSERT INTO mp_mediaplan_owners (mediaplan_id, user_id) VALUES (1101, 1) ON CONFLICT DO NOTHING;

INSERT INTO mp_phonograms (id, mediaplan_id, text, duration, plan_number, ddb_id, type_id, is_federal) VALUES
    (1101, 1101, 'Northwind presents', 15, 1, 1102, 2, true),
    (1102, 1, 'Northwind: spring sale', 10, 2, 1105, 1, false)
ON CONFLICT DO NOTHING;

INSERT INTO mp_phonogram_items (id, phonogram_id, number, external_id, text, duration) VALUES
    (1101, 1, 1, 1101, NULL, 30), (1102, 2, 1, 1102, NULL, 10), (1103, 3, 1, 1103, NULL, 15),
    (1104, 1101, 1, 1102, NULL, 10), (1105, 1101, 2, NULL, 'Northwind presents the news', 5),
    (1106, 1102, 1, 1105, NULL, 10)
ON CONFLICT DO NOTHING;

-- A news block that the Moscow schedule has on the 12th only, and the blocks of the 14th.
INSERT INTO mp_grid_blocks (id, schedule_id, date, day_offset, duration, type, name) VALUES
    (1101, 1, '2027-01-12', '09:00', 120000, 2, 'News'),
    (1102, 1, '2027-01-14', '08:00', 180000, 0, 'Morning'), (1103, 1, '2027-01-14', '12:00', 180000, 0, 'Noon'),
    (1104, 1, '2027-01-14', '18:00', 180000, 0, 'Evening')
ON CONFLICT DO NOTHING;

-- The federal spot in the morning, noon and evening blocks of 11 January, the morning one first
-- in block; the evening block of the 11th overflows with plan 1's spot. The spring sale spot in the
-- blocks of the 14th.
INSERT INTO mp_positions (id, phonogram_id, block_id, version, bonus, placement) VALUES
    (1101, 1101, 1, 1, false, 2), (1102, 1101, 2, 1, false, 0), (1103, 1101, 3, 1, false, 0),
    (1104, 1, 3, 1, false, 0), (1105, 1, 3, 1, false, 0), (1106, 1, 3, 1, false, 0), (1107, 1, 3, 1, false, 0),
    (1108, 1, 3, 1, false, 0), (1109, 1, 3, 1, false, 0),
    (1110, 1102, 1102, 1, false, 0), (1111, 1102, 1103, 1, false, 0), (1112, 1102, 1104, 1, false, 0)
ON CONFLICT DO NOTHING;

INSERT INTO mp_closed_days (schedule_id, date) VALUES (1, '2027-01-13') ON CONFLICT DO NOTHING;

-- Plays of the spring sale spot (recording 1105) on the 14th: one for the morning position by its
-- Id (ten minutes late), one 90 s into the noon block, none in the evening, one outside any block.
INSERT INTO PH_PLAY_HISTORY (id, ph_id, mp_pos_id, PlayTime, sch_id, playerId) VALUES
    (1101, 1105, 1110, '2027-01-14 08:10:00', 1, NULL),
    (1102, 1105, NULL, '2027-01-14 12:01:30', 1, NULL),
    (1103, 1105, NULL, '2027-01-14 15:00:00', 1, NULL)
ON CONFLICT DO NOTHING;

-- The serials go on after the rows given here.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['mp_spot_show_types', 'mp_tariff_scales', 'mp_external_phonograms', 'mp_mediaplans', 'mp_phonograms', 'mp_phonogram_items',
        'mp_positions', 'mp_grid_blocks', 'mp_spot_replacements', 'mp_position_replacement', 'ph_play_history'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), COALESCE((SELECT MAX(id) FROM %I), 0) + 1, false)', t, t);
    END LOOP;
END $$;
