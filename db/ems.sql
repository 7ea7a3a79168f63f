-- Stand-in of the EMS dispatch system's database (database ems): the tables that web/Sql/EMS.xml reads, for every
-- system the config key EMS names (Open3000, D5000, D5000NR, IES600). Schema only: rows come from tests and tries.
-- Ids follow D5000: a record id is its table code (src/D5000Table.cs) shifted left by 48 bits plus its number, e.g.
-- BREAKER (407): (407::bigint << 48) + 1; a point id is the record id (column part 0).

CREATE TABLE basevoltage (          -- voltage levels: id -> kV value ('220')
    id            bigint PRIMARY KEY,
    voltage_value text NOT NULL
);

CREATE TABLE substation (
    id    bigint PRIMARY KEY,
    name  text NOT NULL,
    bv_id bigint                    -- basevoltage id of the highest voltage
);

CREATE TABLE bay (
    id    bigint PRIMARY KEY,
    name  text NOT NULL,
    st_id bigint NOT NULL
);

-- The station's points, one table per kind: YX in BREAKER (407), YC in MEASANALOG (432), YK in CONTROLDIGITAL (801).
CREATE TABLE breaker (
    id       bigint PRIMARY KEY,
    name     text NOT NULL,
    st_id    bigint NOT NULL,
    bv_id    bigint,
    bay_id   bigint,
    index_no integer NOT NULL,      -- point number
    devtype  text NOT NULL DEFAULT '',   -- the EMS warn level code
    flags    text NOT NULL DEFAULT ''    -- on the light plate: Y / N
);

CREATE TABLE measanalog (
    id       bigint PRIMARY KEY,
    name     text NOT NULL,
    st_id    bigint NOT NULL,
    bv_id    bigint,
    bay_id   bigint,
    index_no integer NOT NULL
);

CREATE TABLE controldigital (
    id       bigint PRIMARY KEY,
    name     text NOT NULL,
    st_id    bigint NOT NULL,
    bv_id    bigint,
    bay_id   bigint,
    index_no integer NOT NULL
);
