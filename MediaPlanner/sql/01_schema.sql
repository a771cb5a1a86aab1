-- The media planner's tables. PostgreSQL stands in for the SQL Server the planner was written for.
-- Every file here is loaded in name order on each run, so each must be idempotent.

CREATE TABLE IF NOT EXISTS mp_users (
    id serial PRIMARY KEY,
    login text NOT NULL UNIQUE,
    full_name text NOT NULL,
    description text,
    is_sales_manager boolean NOT NULL DEFAULT false,
    is_traffic_manager boolean NOT NULL DEFAULT false,
    is_chief_manager boolean NOT NULL DEFAULT false);

-- The rights a user holds, by their Solrovan.Sys.RIGHTS names.
CREATE TABLE IF NOT EXISTS mp_user_rights (
    user_id int NOT NULL REFERENCES mp_users ON DELETE CASCADE,
    name text NOT NULL,
    PRIMARY KEY (user_id, name));

-- The planner's common settings by name (MediaPlannerComponentSettings, VatCoeff).
CREATE TABLE IF NOT EXISTS mp_settings (
    name text PRIMARY KEY,
    value text);

CREATE TABLE IF NOT EXISTS mp_log (
    id serial PRIMARY KEY,
    time timestamp NOT NULL DEFAULT now(),
    user_id int,
    action text NOT NULL,
    text text);

CREATE TABLE IF NOT EXISTS mp_networks (
    id serial PRIMARY KEY,
    name text NOT NULL);

CREATE TABLE IF NOT EXISTS mp_schedules (
    id serial PRIMARY KEY,
    network_id int NOT NULL REFERENCES mp_networks,
    name text NOT NULL,
    user_name text);

CREATE TABLE IF NOT EXISTS mp_covenantees (
    id serial PRIMARY KEY,
    name text NOT NULL,
    responsible_manager_id int REFERENCES mp_users,
    agency text,
    contacts text,
    insertion_time timestamp NOT NULL DEFAULT now(),
    modification_time timestamp NOT NULL DEFAULT now(),
    discount_type int NOT NULL DEFAULT 0,
    discount_value float8 NOT NULL DEFAULT 0,
    use_discount boolean NOT NULL DEFAULT false);

CREATE TABLE IF NOT EXISTS mp_organizations (
    id serial PRIMARY KEY,
    covenantee_id int NOT NULL REFERENCES mp_covenantees ON DELETE CASCADE,
    name text NOT NULL);

CREATE TABLE IF NOT EXISTS mp_organization_attributes (
    id serial PRIMARY KEY,
    organization_id int NOT NULL REFERENCES mp_organizations ON DELETE CASCADE,
    name text,
    value text);

-- status: MediaPlanStatus; plan_type: MediaPlanType.
CREATE TABLE IF NOT EXISTS mp_mediaplans (
    id serial PRIMARY KEY,
    name text NOT NULL,
    description text,
    covenantee_id int REFERENCES mp_covenantees,
    organization_id int REFERENCES mp_organizations ON DELETE SET NULL,
    network_id int REFERENCES mp_networks,
    schedule_id int REFERENCES mp_schedules,
    begin_date timestamp NOT NULL,
    end_date timestamp NOT NULL,
    status int NOT NULL DEFAULT 0,
    plan_type int NOT NULL DEFAULT 0,
    cost numeric(18,2),
    released_cost numeric(18,2),
    ignoreByMediaPlaner int NOT NULL DEFAULT 0);

CREATE TABLE IF NOT EXISTS mp_mediaplan_owners (
    mediaplan_id int NOT NULL REFERENCES mp_mediaplans ON DELETE CASCADE,
    user_id int NOT NULL REFERENCES mp_users ON DELETE CASCADE,
    PRIMARY KEY (mediaplan_id, user_id));

-- The media plans held open for editing, and by whom (user@machine).
CREATE TABLE IF NOT EXISTS mp_locks (
    mediaplan_id int PRIMARY KEY REFERENCES mp_mediaplans ON DELETE CASCADE,
    owner text NOT NULL,
    lock_time timestamp NOT NULL DEFAULT now());

-- Spots; duration in seconds.
CREATE TABLE IF NOT EXISTS mp_phonograms (
    id serial PRIMARY KEY,
    mediaplan_id int NOT NULL REFERENCES mp_mediaplans ON DELETE CASCADE,
    text text,
    duration int NOT NULL DEFAULT 0,
    plan_number int NOT NULL DEFAULT 0,
    ddb_id int);

-- A schedule's advertising blocks by day; duration in milliseconds; type: GridBlockType.
CREATE TABLE IF NOT EXISTS mp_grid_blocks (
    id serial PRIMARY KEY,
    schedule_id int NOT NULL REFERENCES mp_schedules ON DELETE CASCADE,
    date date NOT NULL,
    day_offset interval NOT NULL,
    duration int NOT NULL,
    type int NOT NULL DEFAULT 0,
    name text);

-- A spot's positions in blocks, per plan version (0 working, 1 approved).
CREATE TABLE IF NOT EXISTS mp_positions (
    id serial PRIMARY KEY,
    phonogram_id int NOT NULL REFERENCES mp_phonograms ON DELETE CASCADE,
    block_id int NOT NULL REFERENCES mp_grid_blocks ON DELETE CASCADE,
    version int NOT NULL DEFAULT 0,
    bonus boolean NOT NULL DEFAULT false,
    released boolean,
    release_date timestamp);

-- Bills; price without VAT; edit_type: AccountEditType.
CREATE TABLE IF NOT EXISTS mp_accounts (
    id serial PRIMARY KEY,
    number text,
    date timestamp,
    covenantee_id int REFERENCES mp_covenantees,
    organization_id int REFERENCES mp_organizations ON DELETE SET NULL,
    price numeric(18,2),
    spots_count int,
    barter boolean NOT NULL DEFAULT false,
    edit_type int NOT NULL DEFAULT 0);
-- A bill whose payer is deleted keeps no payer, as a plan does; also for databases made before.
ALTER TABLE mp_accounts DROP CONSTRAINT IF EXISTS mp_accounts_organization_id_fkey,
    ADD CONSTRAINT mp_accounts_organization_id_fkey FOREIGN KEY (organization_id) REFERENCES mp_organizations ON DELETE SET NULL;

CREATE TABLE IF NOT EXISTS mp_account_mediaplans (
    id serial PRIMARY KEY,
    account_id int NOT NULL REFERENCES mp_accounts ON DELETE CASCADE,
    mediaplan_id int NOT NULL REFERENCES mp_mediaplans ON DELETE CASCADE);

CREATE TABLE IF NOT EXISTS mp_account_services (
    id serial PRIMARY KEY,
    account_id int NOT NULL REFERENCES mp_accounts ON DELETE CASCADE,
    service_name text,
    service_cost numeric(18,2));

CREATE TABLE IF NOT EXISTS mp_payments (
    id serial PRIMARY KEY,
    account_id int NOT NULL REFERENCES mp_accounts ON DELETE CASCADE,
    order_number text NOT NULL,
    payment_date timestamp NOT NULL,
    price numeric(18,2) NOT NULL,
    barter boolean NOT NULL DEFAULT false);
