-- Tables of the renvoza database (connections ConnMain, DeviceParam, PeiWang in web/Web.config).

-- Users, departments, privilege bits, audit log and workflow items: the tables the stand-ins of the
-- sign-in, privilege and workflow services (stubs/) read and write.
CREATE TABLE sys_dept (
    deptidx       integer PRIMARY KEY,
    deptname      text NOT NULL,
    deptshortname text NOT NULL,
    depttype      text NOT NULL,          -- 0/1 dispatch unit, 9 system unit, 10 sub-unit
    pdeptidx      integer                 -- parent unit, null at the root
);

CREATE TABLE sys_user (
    usernum  serial PRIMARY KEY,
    userid   text NOT NULL UNIQUE,        -- login name, also the sign-in token
    username text NOT NULL,
    deptid   text NOT NULL,
    issuper  integer NOT NULL DEFAULT 0
);

CREATE TABLE sys_userpriv (
    usernum   integer NOT NULL,
    bitid     text NOT NULL,
    privvalue integer NOT NULL,
    PRIMARY KEY (usernum, bitid)
);

CREATE TABLE sys_auditlog (
    logid   serial PRIMARY KEY,
    logtype text NOT NULL,
    content text NOT NULL,
    logtime timestamp NOT NULL DEFAULT now()
);

CREATE TABLE sys_flowitem (
    flowid   text NOT NULL,
    itemid   text NOT NULL,
    nodeid   text NOT NULL DEFAULT '',
    finished integer NOT NULL DEFAULT 0
);

-- Stations and bays.
CREATE TABLE station (
    staid       serial PRIMARY KEY,
    staname     text NOT NULL,
    statype     text NOT NULL DEFAULT '',
    vol1 text NOT NULL DEFAULT '', line1 text NOT NULL DEFAULT '',
    vol2 text NOT NULL DEFAULT '', line2 text NOT NULL DEFAULT '',
    vol3 text NOT NULL DEFAULT '', line3 text NOT NULL DEFAULT '',
    vol4 text NOT NULL DEFAULT '', line4 text NOT NULL DEFAULT '',
    ifrun       text NOT NULL DEFAULT '1',
    yxnullpoint text NOT NULL DEFAULT '',
    channel     text NOT NULL DEFAULT '',
    comstanum   text NOT NULL DEFAULT '',
    type1 text NOT NULL DEFAULT '', type2 text NOT NULL DEFAULT '',
    type3 text NOT NULL DEFAULT '', type4 text NOT NULL DEFAULT '',
    area        text NOT NULL DEFAULT '',
    isfocus     text NOT NULL DEFAULT '1',  -- 1: in service
    importstate text NOT NULL DEFAULT '0',  -- 1: point table imported
    iscarding   text NOT NULL DEFAULT '0',  -- 2: being carded
    emsstaid    text NOT NULL DEFAULT '',   -- the joined EMS station
    deptid      text NOT NULL DEFAULT '',
    usernum     integer,
    clientip    text NOT NULL DEFAULT '',
    createtime  timestamp NOT NULL DEFAULT now()
);

-- Workflow items of a station, each with its serial code yyyyMMdd-NNN.
CREATE TABLE sta_flow (
    chartid    text NOT NULL,
    staid      integer NOT NULL,
    serialcode text NOT NULL
);

CREATE TABLE space (
    spaceid   serial PRIMARY KEY,
    staid     integer NOT NULL,
    spacename text NOT NULL DEFAULT '',
    volid     text NOT NULL DEFAULT '',
    stid      text NOT NULL DEFAULT ''      -- bay type
);

-- Base codes.
CREATE TABLE voltage (
    volid   integer PRIMARY KEY,
    volname text NOT NULL
);

CREATE TABLE factory (
    factoryid   serial PRIMARY KEY,
    factoryname text NOT NULL
);

CREATE TABLE devmodel (
    devmodid  serial PRIMARY KEY,
    dtid      text NOT NULL,                -- device type
    factoryid integer NOT NULL,
    modelname text NOT NULL
);
